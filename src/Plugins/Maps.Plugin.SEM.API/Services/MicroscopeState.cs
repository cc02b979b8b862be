/*
 * Gives plugins read access to microscope values through delegates the host supplies with
 * RegisterStateReads. Until then, or after null is registered for a read, that getter throws
 * NotImplementedException instead of returning a default.
 */
using Maps.Plugin.SEM.API.Services.Interfaces;
using System;

namespace Maps.Plugin.SEM.API.Services
{
    public class MicroscopeState : IMicroscopeState
    {
        private Func<double> getCurrentElectronBeamVoltageInV;
        private Func<string> getMicroscopeModel;

        public double GetCurrentElectronBeamVoltageInV()
        {
            if (getCurrentElectronBeamVoltageInV == null)
            {
                throw new NotImplementedException("Missing injected implementation for the current electron beams voltage value in KV");
            }
            return getCurrentElectronBeamVoltageInV.Invoke();
        }

        public string GetMicroscopeModel()
        {
            if (getMicroscopeModel == null)
            {
                throw new NotImplementedException("Missing injected implementation for retrieving the current microscope model");
            }
            return getMicroscopeModel.Invoke();
        }

        public void RegisterStateReads(
            Func<double> getCurrentElectronBeamVoltageInV,
            Func<string> getMicroscopeModel)
        {
            // Each call replaces both delegates. The getters invoke them on every read, so values
            // are live rather than cached.
            this.getCurrentElectronBeamVoltageInV = getCurrentElectronBeamVoltageInV;
            this.getMicroscopeModel = getMicroscopeModel;
        }
    }
}
