/*
 * Exposes the list of ILogValidationUseCase instances that a factory makes available for
 * validating logs.
 */
using Phoenix.Uploader.Application.Interfaces.UseCases;
using System.Collections.Generic;

namespace Phoenix.Uploader.Application.Interfaces.Factories;

public interface ILogValidationFactory
{
    List<ILogValidationUseCase> ImplementedEquipments { get; }
}
