/*
 * Abstract base for DEA log entries that holds the fields every entry shares: timestamp, id and
 * type enums, checksum flag, description, palette colour and translation keys, plus an optional
 * DEAExtraInfo payload. ProcessExtraInformation is a hook that does nothing here and is meant for
 * subclasses. Dispose and the finalizer both go through Dispose(bool), which subclasses can
 * extend.
 */
using Newtonsoft.Json;
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.Core.Domain.Interfaces.Entities.Equipments.DEA.Logs;
using System;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.Logs {
    // Classe base para logs
    public abstract class DEALog : IDEALog<DEAExtraInfo>, IDisposable {
        private bool disposedValue;

        public long                    Timestamp            { get; set; }
        public byte                    DateTimeChangesCount { get; set; }
        /// <summary>
        /// Name and Type start at their NONE values and the strings start empty, so a new log reads
        /// as an unnamed entry without null checks.
        /// </summary>
        public EnumLogId               Name                 { get; set; } = EnumLogId.E_LOG_ID_NONE;
        public EnumLogType             Type                 { get; set; } = EnumLogType.E_LOG_TYPE_NONE;
        public bool                    ValidChecksum        { get; set; }
        public string                  Description          { get; set; } = "";
        public DEAExtraInfo            ExtraInformation     { get; set; }
        public EnumPalletColors        EPalletColors        { get; set; }
        public string                  TranslationName      { get; set; } = "";
        public string                  TranslationTagName   { get; set; } = "";

        public DEALog() {
            // Construtor sem parâmetros
        }

        public virtual void ProcessExtraInformation() {
            // Metódo de uma classe base
        }

        ~DEALog() => Dispose(false);

        public virtual void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The base only sets the flag, so a second call does nothing; ExtraInformation is not
        /// disposed here.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                disposedValue = true;
            }
        }
    }
}
