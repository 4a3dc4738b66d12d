// Stand-in for JOSAM.Utilities.FlashPlayer, the Flash movie player control that TCDiagnose hosts.
// Flash can't be played here: this plain control only shows which movie it was given.
using System.Windows.Forms;

namespace JOSAM.Utilities
{
    public class FlashPlayer : Label
    {
        public void LoadMovie(string path)
        {
            Text = path;
        }
    }
}
