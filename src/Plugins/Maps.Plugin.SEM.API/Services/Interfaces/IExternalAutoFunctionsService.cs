/*
 * Registry contract for external auto functions, read back for a given tile set id.
 */
using Maps.Plugin.SEM.API.Injectables;
using System;
using System.Collections.Generic;

namespace Maps.Plugin.SEM.API.Services.Interfaces
{
    public interface IExternalAutoFunctionsService
    {
        void RegisterExternalAutoFunction(IExternalAutoFunction externalAutoFunction);
        List<IExternalAutoFunction> GetExternalAutoFunctions(Guid tileSetId);
    }
}
