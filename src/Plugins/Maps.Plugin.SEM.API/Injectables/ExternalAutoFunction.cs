/*
 * Base class for plugin auto functions. Subclasses supply the Id, frequency, tile set filter and
 * Execute, and the service injects the shared actions that CommonActions then returns.
 */
using Maps.Plugin.SEM.API.Types;
using System;

namespace Maps.Plugin.SEM.API.Injectables
{
    public abstract class ExternalAutoFunction : IExternalAutoFunction
    {
        public abstract Guid Id { get; }
        public abstract AutoFunctionFrequency AutoFunctionFrequency { get; }
        private ICommonAutoFunctionActions commonActions;
        public ICommonAutoFunctionActions CommonActions => commonActions;

        public abstract bool ForTileSet(Guid tileSetId);
        public abstract void Execute(Guid tilesetId);

        public void InjectExternalAutoFunctionActions(CommonAutoFunctionActions commonActions)
        {
            // CommonActions reads this field, so it stays null until the service injects the
            // actions.
            this.commonActions = commonActions;
        }
    }
}
