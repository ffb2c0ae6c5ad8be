/*
 * Builds the event log screen model from the files held by ProcessFileRegistersService and keeps
 * it as shared static state. GenerateDataEventsAsync walks the files once, adding for each the UTC
 * days on which its event lists start and one AccordionComponent per treatment number. It then
 * adds a date button per day and publishes the model through MVDataEvents, whose setter disposes
 * the model it replaces. Listeners on OnGeneratedComponentHandler are signalled afterwards, and a
 * garbage collection is forced.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Treatments;
using Phoenix.UI.Components.Events;
using Phoenix.UI.Shared;
using Phoenix.UI.Views.Components.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Phoenix.UI.ViewModels.DEA.Events
{
    public static class DEAEventsProcessment
    {
        #region Events on Completing Generate Data in Asynchronous Method
        public static event EventHandler OnGeneratedComponentHandler;

        #endregion

        #region Flags
        /// <summary>
        /// Starts false, so the first assignment to MVDataEvents disposes the initial empty model.
        /// </summary>
        private static bool disposedValue = false;

        #endregion

        #region Local Variables

        private static DEAVMEvents _mvEvents = new DEAVMEvents { };
        public static DEAVMEvents MVDataEvents
        {
            get
            {
                return _mvEvents;
            }
            set
            {
                // The old model is disposed first. A new model with no main controls leaves the
                // flag set, so it is stored but no later Dispose call disposes it.
                Dispose();
                if (value?.MainControls?.Count > 0)
                    disposedValue = false;

                _mvEvents = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds a new model locally and publishes it in one assignment; with no files an empty
        /// model is published. An exception abandons the build, publishes no new model and is
        /// passed on to the caller.
        /// </summary>
        public static async Task GenerateDataEventsAsync()
        {
            try
            {
                DEAVMEvents mvDataEvents = new DEAVMEvents();

                // Create Components 
                if (ProcessFileRegistersService.FilesWithLogsRegisters.Count == 0)
                    DEAEventsProcessment.MVDataEvents = new DEAVMEvents();
                else
                {
                    foreach (var treatmentFile in ProcessFileRegistersService.FilesWithLogsRegisters)
                    {
                        var treatmentEvents = treatmentFile?.Treatments?
                            .Select(t => t.LogsEvents)
                            .ToList();

                        if (treatmentEvents?.Count > 0)
                        {
                            // Generate DateTime list
                            GroupEventsByDateTime(treatmentEvents, ref mvDataEvents);
                        }

                        // Generate components
                        GenerateAccordionComponents(treatmentFile, ref mvDataEvents);
                    }

                    // Generate buttons
                    GenerateDateButtons(ref mvDataEvents);

                    // Save data and clean 
                    DEAEventsProcessment.MVDataEvents = mvDataEvents;
                    mvDataEvents = null;
                }

            }
            finally
            {
                OnGeneratedComponentHandler?.BeginInvoke(null, null, null, null);

                GC.Collect();
                // Waiting for finalizers between the two collections lets the second one reclaim
                // objects whose finalizers have just run.
                GC.WaitForPendingFinalizers();
                GC.Collect();

                // Completion of the returned task is delayed a further 100 ms, even when an
                // exception is passing through.
                await Task.Delay(100);
            }
        }

        #endregion

        #region Private methods
        private static void GroupEventsByDateTime(List<List<Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.DEALog>> treatmentEvents, ref DEAVMEvents mvDataEvents)
        {
            foreach (var t in treatmentEvents)
            {
                if (t?.Count > 0)
                {
                    // Each non-empty log list adds the UTC calendar day of its first entry's
                    // Unix-millisecond timestamp; Contains keeps the days distinct.
                    DateTime dtAux = DateTimeOffset.FromUnixTimeMilliseconds(
                            t?.FirstOrDefault().Timestamp ?? 0
                        ).UtcDateTime.Date;

                    dtAux = dtAux.AddMilliseconds(-dtAux.Millisecond);

                    if (!mvDataEvents.DateTimes.Contains(dtAux))
                        mvDataEvents.DateTimes.Add(dtAux);
                }
            }

            // The list is sorted after every file, so the buttons come out in ascending day order.
            mvDataEvents.DateTimes.Sort();
        }

        private static void GenerateAccordionComponents(Phoenix.Core.Domain.Entities.Equipments.DEA.Treatments.DEAFile treatmentFile, ref DEAVMEvents mvDataEvents)
        {
            var allTreatments = treatmentFile.Treatments;

            // GroupBy keeps first-appearance order. Treatments numbered 1, 1, 2 give two
            // accordions, the first holding the events of both treatment-1 entries in list order.
            // A group with no events still gets an empty accordion.
            var allGroup = allTreatments.GroupBy(treatment => treatment.TreatmentNumber).ToList();

            foreach (var group in allGroup)
            {
                var treatmentNumber = group.Key;
                List<InfoEventComponent> eventControls = new List<InfoEventComponent>();
                foreach (var treatment in group)
                {
                    // Events
                    foreach (var log in treatment.LogsEvents)
                    {
                        eventControls.Add(new InfoEventComponent(log));
                    }
                }

                mvDataEvents.MainControls.Add(new AccordionComponent(treatmentFile.Name, treatmentNumber, eventControls));
            }
        }

        private static void GenerateDateButtons(ref DEAVMEvents mvDataEvents)
        {
            int iIndex = 0;
            foreach (DateTime dateAux in mvDataEvents.DateTimes)
            {
                // The index counts from 0 in ascending date order.
                ButtonDateTimeComponent buttonDateTimeComponent = new ButtonDateTimeComponent(dateAux, iIndex++);
                mvDataEvents.ButtonControls.Add(buttonDateTimeComponent);
            }
        }
        #endregion

        #region IDispose
        public static void Dispose()
        {
            if (!disposedValue)
            {
                _mvEvents?.Dispose();
                // Cleared after disposal; MVDataEvents reads null until a new model is assigned.
                _mvEvents = null;

                disposedValue = true;
            }
        }
        #endregion
    }
}
