/*
 * Supplies the validators that ZipEntryValidationUseCase tries in order, CPAP first and then DEA.
 */
using Phoenix.Uploader.Application.Interfaces.Factories;
using Phoenix.Uploader.Application.Interfaces.UseCases;
using Phoenix.Uploader.Application.UseCases.CPAP;
using Phoenix.Uploader.Application.UseCases.DEA;
using System.Collections.Generic;

namespace Phoenix.Uploader.Application.UseCases.Factories
{
    public class LogValidationFactory : ILogValidationFactory
    {
        /// <summary>
        /// The getter builds a new list with new validator instances on every read.
        /// </summary>
        public List<ILogValidationUseCase> ImplementedEquipments => new List<ILogValidationUseCase>
        {
            new CPAPValidateLogUseCase(),
            new DEAValidateLogUseCase()
        };
    }
}
