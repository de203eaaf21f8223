/*
 * An empty class whose only constructor takes no arguments and does nothing.
 */
using System.Windows.Forms;

namespace DfrLibrary
{
    public class CommonInstance
    {
        #region constructor
        public CommonInstance()
        {
        }
        #endregion

    }
}
