/*
 * Declares a class with only an empty parameterless constructor.
 */
using System.Net.Http;
using System.Web;
using System.Windows.Forms;

namespace LanneNex
{
    public class RemoteSelectionsTasks
    {
        public RemoteSelectionsTasks()
        {
        }
    }
}
