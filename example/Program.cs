/*
 * Sets up host-side fakes behind SemApi, then runs a plugin auto function against them. Main
 * builds the microscope state reads, the tile set reads and the common auto function actions. It
 * injects the actions into the auto function service before handing that service to
 * SemApi.InjectDynamicHandlers. Then it registers a FocusCheck and executes each auto function
 * returned for the new tile set. FocusCheck reads the injected state through SemApi.Current and
 * calls the host lambdas, which only print to the console.
 */
using Maps.Plugin.SEM.API.Injectables;
using Maps.Plugin.SEM.API.Services;
using Maps.Plugin.SEM.API.Types;
using Rendario.Applications.Perseus.Base.Types;
using System;
using Point = System.Windows.Point;
using Size = System.Drawing.Size;

namespace Maps.Plugin.SEM.API.Example
{
    /// <summary>
    /// Plays the Maps host: injects the microscope state, the tile set reads and the common auto function actions,
    /// then runs the auto functions that a plugin registered for one tile set.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            var microscopeState = new MicroscopeState();
            // The reads are lambdas, so every plugin call gets these fixed values: 5000.0 V and
            // the model string.
            microscopeState.RegisterStateReads(() => 5000.0, () => "Scios");
            var semTileSetInfo = new SemTileSetInfo();
            // The dwell time read returns 1.0 for any tile set id, and the limits, parameters and
            // template reads always return null, so a plugin using them here gets null.
            semTileSetInfo.RegisterSemTileSetReads(tileSetId => 1.0, tileSetId => null, tileSetId => null, template => null);
            var commonActions = new CommonAutoFunctionActions(
                stagePosition => Console.WriteLine($"Host: drive stage to {stagePosition}"),
                (center, resolution, reducedAreaResolution, dwellTime) =>
                {
                    Console.WriteLine($"Host: acquire reduced area at {center}, {resolution.Width}x{resolution.Height}, "
                        + $"reduced {reducedAreaResolution.Width}x{reducedAreaResolution.Height}, dwell {dwellTime.TotalMilliseconds} ms");
                    return "reduced-area-0001.tif";
                });
            var externalAutoFunctionsService = new ExternalAutoFunctionsService();
            // This must come before RegisterExternalAutoFunction: the tests show that
            // registrations made before the actions are injected are dropped and leave
            // CommonActions null.
            externalAutoFunctionsService.InjectCommonAutoFunctionActions(commonActions);
            SemApi.InjectDynamicHandlers(microscopeState, semTileSetInfo, externalAutoFunctionsService);

            var tileSet = Guid.NewGuid();
            // Registration gives FocusCheck the injected CommonActions, so Execute can call
            // DriveStage and AcquireReduceAreaImage.
            SemApi.Current.ExternalAutoFunctionsService.RegisterExternalAutoFunction(new FocusCheck(tileSet));
            foreach (var autoFunction in SemApi.Current.ExternalAutoFunctionsService.GetExternalAutoFunctions(tileSet))
            {
                autoFunction.Execute(tileSet);
            }
        }
    }

    /// <summary>
    /// A plugin's auto function: drives the stage and takes a reduced area image through the host's actions.
    /// </summary>
    internal class FocusCheck : ExternalAutoFunction
    {
        private readonly Guid tileSetId;

        public FocusCheck(Guid tileSetId)
        {
            this.tileSetId = tileSetId;
        }

        /// <summary>
        /// The initializer runs once per instance, so each FocusCheck has its own Id, and two
        /// instances never clash in the service's duplicate Id check.
        /// </summary>
        public override Guid Id { get; } = Guid.NewGuid();
        public override AutoFunctionFrequency AutoFunctionFrequency => AutoFunctionFrequency.TileStart;

        public override bool ForTileSet(Guid tileSetId)
        {
            return tileSetId == this.tileSetId;
        }

        public override void Execute(Guid tilesetId)
        {
            var state = SemApi.Current.State;
            Console.WriteLine($"Plugin: {state.GetMicroscopeModel()} at {state.GetCurrentElectronBeamVoltageInV()} V");
            CommonActions.DriveStage(new Position());
            // The host lambda prints the arguments and returns its fixed file name, which the next
            // line prints.
            var fileIdentifier = CommonActions.AcquireReduceAreaImage(new Point(0.5, 0.5), new Size(1024, 768), new Size(256, 192), TimeSpan.FromMilliseconds(1));
            Console.WriteLine($"Plugin: got {fileIdentifier}");
        }
    }
}
