namespace SELVALOR.Application.DataUpload.Genome.Enums
{
    /// <summary>
    /// Values run 0 to 3 and are not bit flags, so exactly one mode applies and they cannot be
    /// combined.
    /// </summary>
    public enum AddMode
    {
        /// <summary>
        /// aplied in newly created records
        /// </summary>
        HardWrite = 0x0,

        /// <summary>
        /// write only if list of parameters not exists in target collection
        /// </summary>
        NoWriteIfContains = 0x1,

        /// <summary>
        /// write only if parameters not equal filed with parameters values
        /// </summary>
        WiteIfParametersNoEquals = 0x2,

        /// <summary>
        /// replace if parameters not equal filed with parameters values
        /// </summary>
        ReplaceIfParamtersNoEquals = 0x3,

    }
}
