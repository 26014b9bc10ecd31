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
        /// <summary>
        /// 客户端的厂商名：Dahua 即 HJ（company 1、2），Uniview 即 Brivilio（company 3）。Onvif 没有驱动。
        /// </summary>
        Dahua=HJ,
        Uniview=Brivilio,
        Onvif=3,
    }
}
