public static partial class DelegateFactory
{
    /// <summary>
    /// Holds at most one DelegateValue per type, since Dictionary keys are unique.
    /// </summary>
    public static System.Collections.Generic.Dictionary<System.Type, DelegateFactory.DelegateValue> dict;
    
    static DelegateFactory()
    {
        dict = new System.Collections.Generic.Dictionary<System.Type, DelegateFactory.DelegateValue>();
        // Register runs after dict is created, so dict is already non-null when it is called.
        Register();
    }
}
