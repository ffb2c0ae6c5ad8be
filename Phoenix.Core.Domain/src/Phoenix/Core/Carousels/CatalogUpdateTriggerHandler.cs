/*
 * Event handler signature for catalog update triggers, taking a sender and
 * CatalogUpdateTriggerEventArgs.
 */
namespace Phoenix.Core.Carousels;

public delegate void CatalogUpdateTriggerHandler(object sender, CatalogUpdateTriggerEventArgs e);
