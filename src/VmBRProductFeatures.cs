namespace VmBRSetup
{
    /// <summary>
    /// Product indexes of the setup's packages: 0 is the catalog package, 1 the server package.
    /// </summary>
    public enum VmBRProductFeatures
    {
        VBRC_COMPONENT = 0,
        VBR_COMPONENT = 1
    }
}
