namespace IPCDriver
{
    /// <summary>
    /// Values are explicit, so stored or serialized values stay stable if members are added.
    /// </summary>
    public enum IPCProvider
    { 
        None=0,
        HJ=1,
        Brivilio=2,
    }
}
