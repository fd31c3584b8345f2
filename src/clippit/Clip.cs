/*
 * Holds one saved clipboard entry as parallel arrays of format names and data, plus icon and
 * display strings, and can put the whole entry back onto the system clipboard.
 */
using System.Windows.Forms;

namespace clippit {
    internal class Clip {
        public string Icon;
        public string Display;
        public string[] cbTypes;
        public object[] cbData;

        public Clip(string strIcon,
                    string strDisplay,
                    string[] strTypes,
                    object[] objData) {
            Icon = strIcon;
            Display = strDisplay;
            cbTypes = strTypes;
            cbData = objData;
        }

        public void SetToClipboard() {
            DataObject dobjClip = new DataObject();
            // Index i pairs cbTypes[i] with cbData[i], so cbData needs at least as many items as
            // cbTypes.
            for (int i = 0; i < cbTypes.Length; i++) {
                dobjClip.SetData(cbTypes[i], cbData[i]);
            }

            Clipboard.SetDataObject(dobjClip);
        }
    }
}
