using System;
using System.ServiceModel;

/// <summary>
/// Client of the remote IDuplex service (DuplexContract.cs). The service calls back through
/// IDuplexCallback; the address comes from Settings1.DUPLEX_SERVICE_URL.
/// </summary>
public class DuplexClient : DuplexClientBase<IDuplex>, IDuplex
{
    public DuplexClient(InstanceContext callbackInstance)
        : base(callbackInstance, CreateBinding(), new EndpointAddress(LanneNex.Settings1.Default.DUPLEX_SERVICE_URL))
    {
    }

    public static NetTcpBinding CreateBinding()
    {
        NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
        // The market data goes out in 7000-character chunks.
        binding.MaxReceivedMessageSize = 1 << 24;
        binding.ReaderQuotas.MaxStringContentLength = 1 << 24;
        binding.CloseTimeout = TimeSpan.FromSeconds(5);
        return binding;
    }

    public void Init(string clientid)
    {
        base.Channel.Init(clientid);
    }

    public void PushData(int type, int i, string md5, string data)
    {
        base.Channel.PushData(type, i, md5, data);
    }

    public string GetData(string clientid, int type)
    {
        return base.Channel.GetData(clientid, type);
    }

    /// <summary>
    /// Closes the session. Under Mono a net.tcp duplex close can wait for ever, so a close that
    /// is not done within the binding's CloseTimeout is aborted; a failed client's abort can throw
    /// under Mono, and the caller goes on to make its new client all the same.
    /// </summary>
    public new void Close()
    {
        System.Threading.Tasks.Task close = System.Threading.Tasks.Task.Run(() => base.Close());
        try
        {
            if (close.Wait(this.Endpoint.Binding.CloseTimeout))
                return;
        }
        catch (Exception)
        {
        }
        try { base.Abort(); }
        catch (Exception) { }
    }
}
