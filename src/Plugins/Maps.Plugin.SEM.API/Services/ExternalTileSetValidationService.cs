/*
 * Collects plugin tile set validations in registration order. It relays each validation's request,
 * with its tile set Guid and original sender, through the service's ValidationRequested event.
 */
using Maps.Plugin.SEM.API.Injectables;
using Maps.Plugin.SEM.API.Services.Interfaces;
using System;
using System.Collections.Generic;

namespace Maps.Plugin.SEM.API.Services
{
    public class ExternalTileSetValidationService : IExternalTileSetValidationService
    {
        private List<IExternalTileSetValidation> validations;

        public IReadOnlyList<IExternalTileSetValidation> Validations => validations;

        public event EventHandler<Guid> ValidationRequested;

        public ExternalTileSetValidationService()
        {
            validations = new List<IExternalTileSetValidation>();
        }

        public void RegisterExternalTileSetValidation(IExternalTileSetValidation externalTileSetValidation)
        {
            // There is no Id check here, so registering the same object twice lists it twice and
            // forwards each of its requests twice.
            validations.Add(externalTileSetValidation);
            externalTileSetValidation.ValidationRequested += ExternalTileSetValidation_ValidationRequested;
        }

        private void ExternalTileSetValidation_ValidationRequested(object sender, Guid e)
        {
            ValidationRequested?.Invoke(sender, e);
        }
    }
}
