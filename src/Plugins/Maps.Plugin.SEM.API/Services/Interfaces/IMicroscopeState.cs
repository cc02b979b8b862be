namespace Maps.Plugin.SEM.API.Services.Interfaces
{
    public interface IMicroscopeState
    {
        /// <summary>
        /// The value is in volts, per the name; convert it before comparing with kilovolt values.
        /// </summary>
        double GetCurrentElectronBeamVoltageInV();

        /// <summary>
        /// Gets the microscope model (e.g. Versa, Scios, Quanta)
        /// </summary>
        /// <returns></returns>
        string GetMicroscopeModel();
    }
}
