/*
 * Turns a dictionary of raw device logs, keyed by file name, into DEAFile objects and keeps them
 * in one static list that ExecuteAsync rebuilds on each call. For each file, the logs are sorted
 * by clock-change count and then by timestamp, and duplicates are dropped. The file-info log and
 * the equipment-info log are removed, and the rest is cut into sessions bounded by SYSTEM_ON and
 * SYSTEM_OFF logs. Files that yield no session are discarded. The kept files are sorted by their
 * first log, and then curve and event generation run together.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.NotSimpleEvents.ExtraInformations;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Treatments;
using Phoenix.UI.Views.Components.Modals;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Phoenix.UI.ViewModels.DEA.Curves;
using Phoenix.UI.ViewModels.DEA.Events;

namespace Phoenix.UI.Shared;

public static class ProcessFileRegistersService {
    /// <summary>
    /// Replacing the list disposes every file in the old list and forces a full collection that
    /// waits for finalizers. Assigning null is how ExecuteAsync frees the previous run's data.
    /// </summary>
    public static List<DEAFile>? FilesWithLogsRegisters {
        get => _FilesWithLogsRegisters;
        set {
            if (_FilesWithLogsRegisters != null) {
                _FilesWithLogsRegisters?.ForEach(t => t?.Dispose());
                _FilesWithLogsRegisters?.Clear();
                _FilesWithLogsRegisters = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }

            _FilesWithLogsRegisters = value;
        }
    }

    #region Private Methods

    /// <summary>
    /// Trims NUL padding and reads the first six characters as yyMMdd. Digits 0-1 plus 2000 give
    /// the year, 2-3 give the month and 4-5 give the day, and the result is returned as dd/MM/yyyy.
    /// A non-numeric prefix or an impossible date returns the trimmed name. A name shorter than six
    /// characters throws at the slice, which sits outside the try.
    /// </summary>
    private static string GetFileName(string fileName) {
        fileName = fileName.Trim('\0');
        string meetStyle = fileName[..6];

        if (!int.TryParse(meetStyle, out _)) {
            return fileName;
        }

        try {
            int year  = int.Parse(meetStyle[..2]) + 2000;
            int month = int.Parse(meetStyle.Substring(2, 2));
            int day   = int.Parse(meetStyle.Substring(4, 2));

            var dateValue = new DateTime(year, month, day);
            return dateValue.ToString("dd/MM/yyyy");
        }
        catch (Exception) {
            return fileName;
        }
    }

    /// <summary>
    /// Starts as an empty list, but ExecuteAsync resets it to null before filling it. So after a
    /// run it is null only when no file produced a session.
    /// </summary>
    private static List<DEAFile>? _FilesWithLogsRegisters = new();


    
    /// <summary>
    /// Returns true only when at least one file yields a session and the later generation finishes.
    /// An empty dictionary, all-empty files or any exception return false.
    /// </summary>
    public static async Task<bool> ExecuteAsync(Dictionary<string, List<DEALog>> fileRegisters, ILoadingComponent action = null) {
        try {
            FilesWithLogsRegisters = null;
            await Task.Delay(50);
            // Each file's share of the progress bar is split over its steps. With 4 files each
            // call adds 2.5. A non-empty file makes five calls and an empty one makes two. With
            // zero files this is double division, giving infinity without an exception, and the
            // loop never runs.
            double percentualToIncrement = 10.0f / fileRegisters.Count;

            foreach (var fileRegister in fileRegisters) {
                if (action != null) await action.UpdateProgressBar(percentualToIncrement);
                var fileName = fileRegister.Key;
                var listLogs = fileRegister.Value;
                if (action != null) await action.UpdateProgressBar(percentualToIncrement);

                if (listLogs.Count > 0) {
                    // Sorting first matters: Distinct keeps the first of each duplicate, so the
                    // survivors stay in time order.
                    OrderLogsByDateTimeChangesCountAndTimestamp(ref listLogs);
                    if (action != null) await action.UpdateProgressBar(percentualToIncrement);

                    DistinctLogs(ref listLogs);
                    if (action != null) await action.UpdateProgressBar(percentualToIncrement);

                    var deaFile = new DEAFile {
                        Name = fileName.Trim('\0')
                    };

                    //********************** FILE INITIALIZATION **************************
                    // Para cada arquivo lido, pegar o log de configuração de arquivo. podendo ser esta a última leitura.
                    int indexInitializationFile = listLogs.FindIndex(l => l.Type == EnumLogType.E_LOG_TYPE_FILE_INFO);
                    if (indexInitializationFile != -1) {
                        // Only the first FILE_INFO log is removed.
                        listLogs.RemoveAt(indexInitializationFile);
                    }

                    //***************** GET DATA FROM EQUIPMENT (JUST SERIAL AND EQUIPMENT TYPE) **************
                    int indexEquipment = listLogs.FindIndex(l => l.Type == EnumLogType.E_LOG_TYPE_EQUIPMENT_INFO);

                    if (indexEquipment != -1) {
                        // If the extra information is not a DEAEquipmentExtraInfo, the cast yields
                        // null and the next line throws. The outer catch then fails the whole run.
                        DEAEquipmentExtraInfo? equipmentInfo = listLogs[indexEquipment].ExtraInformation as DEAEquipmentExtraInfo;
                        deaFile.EquipmentSerialNumber = equipmentInfo!.EquipmentSerial;
                        deaFile.EnumEquipmentType     = equipmentInfo.EquipmentType;
                        listLogs.RemoveAt(indexEquipment); //Remove the logs to not interfere on the file/events separation
                    }
                    //***************** END **************

                    //***************** TREATMENTS SEPARATION **************
                    int groupIndex = 0;
                    // Each pass cuts one session starting at i. A session ends at whichever comes
                    // first: the log before the next SYSTEM_ON, or the SYSTEM_OFF log. With a
                    // start at 0, the next start at 5 and SYSTEM_OFF at 3, the session is 0..3 and
                    // i becomes 4. Without a SYSTEM_OFF log it would be 0..4.
                    for (int i = 0; i < listLogs.Count;) {
                        // Every branch below sets count to at least 1, so i always advances and
                        // the loop ends.
                        int initialIndex = 0;
                        int count        = 0;

                        // Each search runs forward from its start index, so a SYSTEM_ON found here
                        // need not sit at i. With SYSTEM_ON only at 2, both searches find index 2
                        // and count becomes 2. Logs 0..1 then form their own leading session, and
                        // the next pass starts at 2.
                        bool hasCurrentTreatmentStart      = FindLogIdDesired(in listLogs, i, EnumLogId.E_LOG_ID_SYSTEM_ON, out int startIndexFromCurrent);
                        bool hasNextTreatmentStart         = FindLogIdDesired(in listLogs, i + 1, EnumLogId.E_LOG_ID_SYSTEM_ON, out int startIndexFromNext);
                        bool hasCurrentTreatmentOrFileEnds = FindLogIdDesired(in listLogs, i, EnumLogId.E_LOG_ID_SYSTEM_OFF, out int endIndexFromCurrent);

                        if (hasCurrentTreatmentStart) {
                            initialIndex = i;

                            if (hasNextTreatmentStart && hasCurrentTreatmentOrFileEnds) {
                                count = Math.Min(startIndexFromNext - 1, endIndexFromCurrent) - initialIndex + 1;
                            }
                            else if (hasNextTreatmentStart) {
                                count = startIndexFromNext - 1 - initialIndex + 1;
                            }
                            else if (hasCurrentTreatmentOrFileEnds) {
                                count = endIndexFromCurrent - initialIndex + 1;
                            }
                            else {
                                // No next start and no SYSTEM_OFF means the session runs to the
                                // last log.
                                count = listLogs.Count - initialIndex; //Means it gather all events to end of file without next starts.
                            }
                        }
                        else {
                            // No SYSTEM_ON remains at or after i, so the session runs to the next
                            // SYSTEM_OFF, or to the last log if there is none.
                            if (hasCurrentTreatmentOrFileEnds) {
                                initialIndex = i;
                                count        = endIndexFromCurrent - initialIndex + 1;
                            }
                            else {
                                initialIndex = i;
                                count        = listLogs.Count - i;
                            }
                        }

                        var gatherEvents      = listLogs.Skip(initialIndex).Take(count).ToList();
                        List<DEALog> logsEvents = gatherEvents.Where(e => e.Type != EnumLogType.E_LOG_TYPE_ECG_SAMPLE).ToList();
                        // ECG_SAMPLE logs must be DEAEcgSamples instances, or Cast throws.
                        List<DEAEcgSamples>  logsEcg = gatherEvents.Where(e => e.Type == EnumLogType.E_LOG_TYPE_ECG_SAMPLE).Cast<DEAEcgSamples>().ToList();
                        // Session numbers restart at 0 for each file and follow log order.
                        var newTreatment = new DEATreatment(groupIndex++, logsEvents, logsEcg);
                        // This is reassigned for every session with events, so the file keeps the
                        // timestamp of the first event of the last such session.
                        if (logsEvents.Count > 0) {
                            deaFile.CreatedAt = logsEvents[0].Timestamp;
                        }
                        deaFile.Treatments.Add(newTreatment);
                        
                        // The next search starts right after this session's last log.
                        i += count; //Skips the current treatment events.
                    }
                    //***************** END **************

                    listLogs?.Clear();

                    // A file whose logs were all the removed info logs ends up with an empty list
                    // and no sessions, so it is disposed and left out.
                    if (deaFile.Treatments.Count == 0) {
                        deaFile?.Dispose();
                        deaFile = null;
                        if (action != null) await action.UpdateProgressBar(percentualToIncrement);
                        continue;
                    }

                    FilesWithLogsRegisters ??= new List<DEAFile>();
                    FilesWithLogsRegisters.Add(deaFile);
                    if (action != null) await action.UpdateProgressBar(percentualToIncrement);
                }
            }

            // Still null here means no file produced a session.
            if (FilesWithLogsRegisters == null) {
                return false;
            }
            
            DEACurvesProcessment.Dispose();
            DEAEventsProcessment.Dispose();
            // Every stored file has at least one session, so First() on Treatments holds. A
            // session with neither events nor curve logs would make the inner First() throw, and
            // the catch would return false. Files are ordered by the same keys used for single
            // logs: clock-change count, then timestamp.
            FilesWithLogsRegisters.Sort((curentTreatment, nextTreatment) => {
                DEALog ev   = curentTreatment!.Treatments.First().LogsEvents.FirstOrDefault() ?? curentTreatment.Treatments.First().LogsCurves.First();
                DEALog next = nextTreatment!.Treatments.First().LogsEvents.FirstOrDefault() ?? nextTreatment.Treatments.First().LogsCurves.First();
                var    comparison = ev.DateTimeChangesCount.CompareTo(next.DateTimeChangesCount);

                if (comparison != 0) {
                    return comparison;
                }

                return ev.Timestamp.CompareTo(next.Timestamp);
            });
            // These fixed steps do not depend on the file count. When every file is non-empty, the
            // per-file steps above add up to 50.
            if (action != null) await action.UpdateProgressBar(10.0f);
            if (action != null) await action.UpdateProgressBar(10.0f);
            // The two generators run concurrently, and both are awaited before success is
            // reported.
            await Task.WhenAll(DEACurvesProcessment.GenerateComponentsAsync(), DEAEventsProcessment.GenerateDataEventsAsync());
            if (action != null) await action.UpdateProgressBar(10.0f);
            
            await Task.Delay(300);
            return true;
        }
        catch (Exception e) {
            // Any failure is shown to the user and ends in false. The static list may keep
            // whatever files were added before the error.
            MessageBox.Show(e.Message);
        }

        return false;
    }

    /// <summary>
    /// Replaces the caller's list with a new sorted one. OrderBy is stable, so logs with equal keys
    /// keep their input order.
    /// </summary>
    private static void OrderLogsByDateTimeChangesCountAndTimestamp(ref List<DEALog> deaLogs) {
        deaLogs = deaLogs.OrderBy(l => l.DateTimeChangesCount)
                         .ThenBy(l => l.Timestamp)
                         .ToList();
    }

    private static void DistinctLogs(ref List<DEALog> deaLogs) {
        var deaLogComparer = new DEALogComparer();
        deaLogs = deaLogs.Distinct(deaLogComparer)
                         .ToList();
    }

    /// <summary>
    /// Gives the index of the first log at or after currentIndex whose Name equals logId. A start
    /// index outside the list, such as Count when i is the last index, returns false with -1 and
    /// does not throw.
    /// </summary>
    private static bool FindLogIdDesired(in List<DEALog> deaLogs, int currentIndex, EnumLogId logId, out int foundedIndex) {
        if (currentIndex >= 0 && currentIndex < deaLogs.Count) {
            foundedIndex = deaLogs.FindIndex(currentIndex, e => e.Name == logId);
            return foundedIndex >= 0;
        }

        foundedIndex = -1;
        return false;
    }
    
    /// <summary>
    /// Two logs count as duplicates when Timestamp, Name and DateTimeChangesCount all match. Any
    /// other field, including ExtraInformation, is ignored, so the later of two such logs is
    /// dropped.
    /// </summary>
    private class DEALogComparer : IEqualityComparer<DEALog> {
        public bool Equals(DEALog? x, DEALog? y) {
            // Check whether both refer to the same log.
            if (ReferenceEquals(x, y)) {
                return true;
            }

            // Check whether any of the logs is null.
            if (x == null || y == null) {
                return false;
            }

            return x.Timestamp == y.Timestamp &&
                   x.Name      == y.Name      &&
                   x.DateTimeChangesCount == y.DateTimeChangesCount;
        }

        /// <summary>
        /// Hashes the same three fields that Equals compares, so equal logs always share a hash.
        /// </summary>
        public int GetHashCode(DEALog? deaLog) {
            // Check whether the object is null.
            if (deaLog == null) {
                return 0;
            }

            // Get the hash code for the log properties.
            int hashStepName   = deaLog.Name.GetHashCode();
            int hashTimestamp  = deaLog.Timestamp.GetHashCode();
            int hashChangesCnt = deaLog.DateTimeChangesCount.GetHashCode();

            // Calculate the hash code for the log.
            return hashStepName ^ hashTimestamp ^ hashChangesCnt;
        }
    }

    #endregion
}
