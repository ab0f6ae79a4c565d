// Replacement for DOTween Pro (Demigiant)'s TextMesh Pro shortcuts: typewriter text.
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using TMPro;

namespace DG.Tweening
{
    public static partial class ShortcutExtensionsTMPText
    {
        public static TweenerCore<string, string, StringOptions> DOText(this TMP_Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            var t = DOTween.To(StringPlugin.Instance, () => target.text, s => target.text = s, endValue, duration).SetTarget(target);
            // scrambleMode and scrambleChars are ignored here; DOTween Pro scrambles with them.
            t.plugOptions.richTextEnabled = richTextEnabled;
            return t;
        }
    }
}
