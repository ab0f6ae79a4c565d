// Stand-in for Unity's UnityEngine.UI.Dropdown: its options, the chosen index and the caption text.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public partial class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
        }

        public List<OptionData> options = new List<OptionData>();
        public int value;
        public Text captionText;
    }
}
