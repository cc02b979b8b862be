/*
 * Immutable bundle of two host callbacks, one to drive the stage and one to acquire a reduced area
 * image, which the auto function service hands to each plugin auto function. The methods only
 * forward their arguments to the stored delegates, so any checks or results come from the host.
 */
using Rendario.Applications.Perseus.Base.Types;
using System;
using System.Drawing;
using System.Windows;
using Point = System.Windows.Point;
using Size = System.Drawing.Size;

namespace Maps.Plugin.SEM.API.Types
{
    public sealed class CommonAutoFunctionActions : ICommonAutoFunctionActions
    {
        private readonly Action<Position> driveStageAction;

        /// Parameters: ReducedArea Center, Resolution, ReducedReduction, Dwelltime
        private readonly Func<Point, Size, Size, TimeSpan, string> acquireReduceAreaImageFunc;

        /// <summary>
        /// Nulls aren't checked here; a null delegate surfaces as a NullReferenceException only
        /// when its method is called.
        /// </summary>
        public CommonAutoFunctionActions(Action<Position> driveStageAction, Func<Point, Size, Size, TimeSpan, string> acquireReduceAreaImageFunc)
        {
            this.driveStageAction = driveStageAction;
            this.acquireReduceAreaImageFunc = acquireReduceAreaImageFunc;
        }

        public string AcquireReduceAreaImage(Point reducedAreaCenter, Size resolution, Size reducedAreaResolution, TimeSpan dwellTime)
        {
            return acquireReduceAreaImageFunc(reducedAreaCenter, resolution, reducedAreaResolution, dwellTime);
        }

        public void DriveStage(Position stagePosition)
        {
            driveStageAction(stagePosition);
        }
    }
}
