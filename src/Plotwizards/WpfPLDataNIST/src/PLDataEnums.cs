namespace WpfPLDataNIST
{
    // Wizard plot basis of the consistency-test plots (their values in Text/Datapwr.txt)
    public enum PlotType
    {
        HERINGTON = 101,
        VANNESS,
        POINT,
        INFINITEDILUTION,
        EOS,
        ENDPOINTS,
        VANNDEV,
        EOSDEV
    }

    // Entry 9 of a consistency-test data array: whether the data are isobaric (temperature) or isothermal (pressure)
    public enum TempOrPres
    {
        TEMPERATURE = 2,
        PRESSURE = 3
    }
}
