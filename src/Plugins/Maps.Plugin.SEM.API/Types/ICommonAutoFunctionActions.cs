using Rendario.Applications.Perseus.Base.Types;
using System;
using System.Drawing;
using System.Windows;

namespace Maps.Plugin.SEM.API.Types
{
    /// <summary>
    /// AcquireReduceAreaImage mixes System.Windows and System.Drawing types, hence the full names,
    /// and it returns a file identifier rather than image data.
    /// </summary>
    public interface ICommonAutoFunctionActions
    {
        /// <summary>
        /// Drives the stage to the desired position.
        /// </summary>
        void DriveStage(Position stagePosition);

        /// <summary>
        /// Acquires a reduced area image.
        /// </summary>
        /// <returns>A file identifier.</returns>
        string AcquireReduceAreaImage(System.Windows.Point reducedAreaCenter, System.Drawing.Size resolution, System.Drawing.Size reducedAreaResolution, TimeSpan dwellTime);
    }
}
