// Stand-in for TextMeshPro's TextMeshProUGUI (UI text component); nothing is drawn.
namespace TMPro
{
    public partial class TextMeshProUGUI : TMP_Text
    {
    }
}
