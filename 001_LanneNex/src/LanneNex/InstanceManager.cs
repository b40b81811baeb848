namespace LanneNex
{
    using CSharpAPI5;
    using CSharpAPI5.Utils;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;

    internal class InstanceManager
    {
        /// <summary>
        /// Computed once when the type is first used, so changing the EXCHANGE setting later does
        /// not move the folder. The value always ends with a separator, so file names are appended
        /// directly.
        /// </summary>
        public static string common_directory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar +
                                                                        (Settings1.Default.EXCHANGE == "BETFAIR" ? @"LanneNexPro" : @"LanneNexPro_BQ") + Path.DirectorySeparatorChar + @"Common" + Path.DirectorySeparatorChar;
        private static List<InstanceInfo> instances = new List<InstanceInfo>();
        public const string LOCK_FILENAME = "lock";
        private const string DEFAULT_NAME = "Untitled";


        /// <summary>
        /// Lista das instâncias existentes do Bot.
        /// </summary>
        public static List<InstanceInfo> Instances
        {
            get { return instances; }
        }

        /// <summary>
        /// Construtor padrão.
        /// </summary>
        public InstanceManager()
        {
            LoadAllInstances();
        }

        /// <summary>
        /// Carrega todas as instâncias existentes.
        /// </summary>
        public static void LoadAllInstances()
        {
            try
            {
                var files = Directory.GetFiles(common_directory, "*.instance43_24", SearchOption.TopDirectoryOnly);
                // The list is replaced, not cleared, so callers holding the old list keep its old
                // contents.
                instances = new List<InstanceInfo>();
                foreach (var file in files)
                {
                    InstanceInfo temp = InstanceInfo.ReadFile(file);
                    if (temp != null)
                    {
                        // Availability is captured at load time and is not refreshed when a lock
                        // is later added or removed.
                        temp.IsAvailable = IsAvailable(temp);
                        Instances.Add(temp);
                    }
                }
            }
            catch (Exception ex)
            {
                // If GetFiles throws, for example when the Common folder is missing, the previous
                // list stays in place. A failure partway through the loop leaves a partial list.
                Utilities.Exc(ex);
            }
        }

        private string Sanitize(char[] chars, string s)
        {
            // Escaped so characters such as backslash are read literally inside the character
            // class.
            string escaped = Regex.Escape(new string(chars));
            // A run of invalid characters becomes a single underscore, so "a<>b" becomes "a_b".
            string safePattern = string.Format(@"[{0}]+", escaped);
            return Regex.Replace(s, safePattern, "_");
        }

        /// <summary>
        /// Cria uma nova instância do bot.
        /// </summary>
        /// <param name="name">Nome da instância.</param>
        /// <returns>A instância criada. Caso o nome já exista, retorna nulo.</returns>
        public InstanceInfo CreateInstance(string name, bool forceunique = false)
        {
            if (string.IsNullOrEmpty(name))
                name = DEFAULT_NAME;
            name = InstanceInfo.S(name);
            InstanceInfo exist = Instances.Find(new Predicate<InstanceInfo>(i => (i.Name == name)));
            string dname, iname;
            if (exist != null)
            {
                // Only the default name, or a call with forceunique, gets a numbered suffix. Any
                // other duplicate name returns null.
                if (name == DEFAULT_NAME || forceunique)
                {
                    int i = 1;
                    String withpostnumber = name;
                    // Each name tried is checked against the loaded list. For example, if
                    // "Untitled" and "Untitled#001" exist, the result is "Untitled#002".
                    while (Instances.Find(new Predicate<InstanceInfo>(i2 => (i2.Name == withpostnumber))) != null)
                        withpostnumber = name + "#" + (i++).ToString("000");
                    name = withpostnumber;
                }
                else
                    return null;
            }
            // Folder and file names are cleaned separately because the two sets of invalid
            // characters differ.
            dname = Sanitize(Path.GetInvalidPathChars(), name);
            iname = Sanitize(Path.GetInvalidFileNameChars(), name);
            if (Directory.Exists(InstanceInfo.GetAbsolutePath(dname)))
            {
                // The random suffix runs from 0 to 999. After it, the folder name and file name
                // can differ from the display name and from each other.
                dname += "#" + new Random().Next(1000);
            }
            if (File.Exists(common_directory + iname + ".instance43_24"))
            {
                iname += "#" + new Random().Next(1000);
            }
            exist = new InstanceInfo { Directory = dname, Name = name, InstanceCommonName = iname + ".instance43_24", IsAvailable = true };
            Directory.CreateDirectory(InstanceInfo.GetAbsolutePath(exist.Directory));
            exist.SaveInstance();
            // Reloading makes the new instance appear in Instances. The object returned is not the
            // same object as the one in the list.
            LoadAllInstances();
            return exist;
        }

        /// <summary>
        /// Desbloqueia novamente uma instância para ser usada novamente.
        /// </summary>
        /// <param name="info">Instância a ser desbloqueada.</param>
        public static void Unlock(InstanceInfo info)
        {
            // A null info or a missing folder is silently ignored.
            string path = info != null ? InstanceInfo.GetAbsolutePath(info.Directory) : null;
            if (info != null && Directory.Exists(path))
            {
                FileInfo lockfile = new FileInfo(path + Path.DirectorySeparatorChar + LOCK_FILENAME);
                lockfile.Delete();
            }
        }

        /// <summary>
        /// Verifica se a instância está bloqueada (em uso por outra thread/pc) e se está disponível.
        /// </summary>
        /// <param name="info">Instância a ser verificada.</param>
        /// <returns>Verdadeiro caso a instância esteja disponível para ser usada.</returns>
        public static bool IsAvailable(InstanceInfo info)
        {
            if (info != null)
            {
                string path = InstanceInfo.GetAbsolutePath(info.Directory);
                // Available means the instance folder exists and it holds no lock file.
                return (info != null && Directory.Exists(path) && !File.Exists(path + Path.DirectorySeparatorChar + LOCK_FILENAME));
            }
            else
                return false;

        }

        /// <summary>
        /// Bloqueia uma instância para uso e retorna sua informação.
        /// </summary>
        /// <param name="name">Instância a ser bloqueada.</param>
        /// <returns>As informações da instância.</returns>
        public InstanceInfo LoadInstance(string name)
        {
            name = InstanceInfo.S(name);
            InstanceInfo info = Instances.Find(new Predicate<InstanceInfo>(i => (i.Name == name)));
            return LoadInstance(info);
        }

        /// <summary>
        /// Bloqueia uma instância para uso e retorna sua informação.
        /// </summary>
        /// <param name="info">Instância a ser bloqueada.</param>
        /// <returns>As informações da instância.</returns>
        public InstanceInfo LoadInstance(InstanceInfo info)
        {
            // Returns null unless the instance is in the loaded list by name and is not locked.
            if (info != null && Instances.Find(new Predicate<InstanceInfo>(i => (i.Name == info.Name))) != null &&
                IsAvailable(info))
            {
                Form1.cur_directory = InstanceInfo.GetAbsolutePath(info.Directory);
                Directory.SetCurrentDirectory(Form1.cur_directory);
                // The lock file is created relative to the current directory, so it lands in the
                // instance folder only because SetCurrentDirectory runs first. While the file
                // exists, IsAvailable returns false for this instance.
                File.Create(LOCK_FILENAME).Close();
                return info;
            }
            else
                return null;
        }

        /// <summary>
        /// Apaga uma instância se possível.
        /// </summary>
        /// <param name="info">A instância a ser apagada.</param>
        /// <returns>Verdadeiro caso a intância tenha sido apagada.</returns>
        public bool DeleteInstance(InstanceInfo info)
        {
            try
            {
                // A locked or missing instance is never deleted.
                if (!IsAvailable(info))
                    return false;
                Directory.Delete(InstanceInfo.GetAbsolutePath(info.Directory), true);
                File.Delete(common_directory + info.InstanceCommonName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Parâmetros de eventos contento dados de alteração de estado do sistema.
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        /// <summary>
        /// Status do sistema.
        /// </summary>
        public StatusEnum Status { get; private set; }

        /// <summary>
        /// Construtor padrão.
        /// </summary>
        /// <param name="status">status do sistema.</param>
        public StatusEventArgs(StatusEnum status)
        {
            Status = status;
        }
    }
}
