// Stand-in for UnityEngine.SystemLanguage (Unity engine); only the members the code names.
namespace UnityEngine
{
    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
}
