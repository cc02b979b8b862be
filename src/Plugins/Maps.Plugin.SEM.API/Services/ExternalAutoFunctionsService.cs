/*
 * Registry of plugin auto functions that hands each one the host's CommonAutoFunctionActions as it
 * is registered. InjectCommonAutoFunctionActions must come first: it stores the actions and starts
 * an empty registry. A registration made without actions returns silently and doesn't store the
 * function. GetExternalAutoFunctions then returns the registered functions whose ForTileSet
 * accepts the tile set.
 */
using Maps.Plugin.SEM.API.Injectables;
using Maps.Plugin.SEM.API.Services.Interfaces;
using Maps.Plugin.SEM.API.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Maps.Plugin.SEM.API.Services
{
    public class ExternalAutoFunctionsService : IExternalAutoFunctionsService
    {
        private HashSet<IExternalAutoFunction> registeredExternalAutoFunctions;
        private CommonAutoFunctionActions commonAutoFunctionActions;

        public ExternalAutoFunctionsService()
        {
            registeredExternalAutoFunctions = new HashSet<IExternalAutoFunction>();
        }

        public void InjectCommonAutoFunctionActions(CommonAutoFunctionActions commonAutoFunctionActions)
        {
            this.commonAutoFunctionActions = commonAutoFunctionActions;
            // Replacing the actions also drops every function registered so far, so no function
            // keeps running with an older actions object.
            registeredExternalAutoFunctions = new HashSet<IExternalAutoFunction>();
        }

        public List<IExternalAutoFunction> GetExternalAutoFunctions(Guid tileSetId)
        {
            var functions = new List<IExternalAutoFunction>();
            foreach (var externalFunction in registeredExternalAutoFunctions)
            {
                if (externalFunction.ForTileSet(tileSetId))
                {
                    functions.Add(externalFunction);
                }
            }
            return functions;
        }

        public void RegisterExternalAutoFunction(IExternalAutoFunction externalAutoFunction)
        {
            // The Id check runs before the actions check, so a duplicate Id throws even while no
            // actions are injected.
            if (registeredExternalAutoFunctions.Any(r => r.Id == externalAutoFunction.Id))
            {
                throw new InvalidOperationException("External auto function is already registered with the SEM API");
            }
            if (commonAutoFunctionActions is null)
            {
                // Clients will need to re-register external autofunctions when this has been injected
                return;
            }
            // Injection happens before Add, so every stored function already has its CommonActions
            // set when GetExternalAutoFunctions returns it.
            externalAutoFunction.InjectExternalAutoFunctionActions(commonAutoFunctionActions);
            registeredExternalAutoFunctions.Add(externalAutoFunction);
        }
    }
}
