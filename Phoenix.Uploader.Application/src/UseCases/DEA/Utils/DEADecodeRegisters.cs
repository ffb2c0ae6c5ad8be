using System;
using System.Collections.Generic;
using System.Linq;

namespace Phoenix.Uploader.Application.UseCases.DEA.Utils;

/// <summary>
/// Framing and lookup tables for device log records. A record's one-byte type id (ETypeIdToLog)
/// maps through EntityLogs to an ELogType, which decides how its data is decoded.
/// </summary>
public static class DEADecodeRegisters
{
    /// <summary>
    /// Values run 0 to 10 in declaration order. Inserting a member shifts every value after it.
    /// </summary>
    public enum ELogType : byte
    {
        LOG_TYPE_SINGLE,             // GENERAL
        LOG_TYPE_STATUS,             // STATUS
        LOG_TYPE_AUTOTEST_RUN,       // AUTOTEST
        LOG_TYPE_POWER_SUPPLY_FAILED,// FALHA DE FONTE ALIMENTAÇÃO
        LOG_TYPE_PATIENT_IMPEDANCE,  // IMPEDANCIA PACIENTE
        LOG_TYPE_CAPACITOR_CHARGING, // CARREGANDO CAPACITOR
        LOG_TYPE_CAPACITOR_CHARGED,  // CAPACITOR CARREGADO
        LOG_TYPE_BUTTON_PRESSED,     // ESTADO BOTÃO DE CHOQUE
        LOG_TYPE_SHOCK_ENERGY,       // ENERGIA DE DESCARGA
        LOG_TYPE_ECG_SAMPLE,          // ECG SAMPLE
        LOG_TYPE_FILE_INFO
    }

    /// <summary>
    /// One-byte ids carried in each frame right after the size byte. GetLogById finds only ids that
    /// are listed in EntityLogs.
    /// </summary>
    public enum ETypeIdToLog : byte
    {
        /// <summary>
        /// 255 sits apart from the event ids, which fall between 0x10 and 0x55.
        /// </summary>
        FILE_NAME = 255,
        SYSTEM_ON = 0x10,
        SYSTEM_OFF = 0x11,
        AUTOTEST = 0x12,
        USB_DETECTED = 0x13,
        CHARGER_DETECTED = 0x14,
        POWER_SUPPLY_FAILED = 0x15,
        NOT_OEM_BATTERY = 0x16,
        LOW_BATTERY_SHUTDOWN = 0x17,
        NOT_OEM_PADDLES = 0x18,
        SPO2_CONNECTED = 0x19,
        SPO2_FAILED = 0x1A,
        SPO2_DISCONNECTED = 0x1B,
        EQUIPMENT_OPENED = 0x1C,
        PADDLES_CONNECTED = 0x30,
        PADDLES_DISCONNECTED = 0x31,
        PATIENT_DETECTED = 0x32,
        PATIENT_DISCONNECTED = 0x33,
        ANALYSIS_START = 0x34,
        ANALYSIS_FAILED = 0x35,
        ANALYSIS_END = 0x36,
        SHOCK_ADVISED = 0x37,
        SHOCK_NOT_ADVISED = 0x38,
        PATIENT_IMPEDANCE = 0x39,
        CHARGING_CAPACITOR = 0x3A,
        CAPACITOR_CHARGED = 0x3B,
        BUTTON_NOT_PRESSED = 0x3C,
        BUTTON_PRESSED = 0x3D,
        SHOCK_FAILED = 0x3E,
        SHOCK_DELIVERED = 0x3F,
        ECG_SAMPLE = 0x40,
        CPR_2MINUTES_STARTED = 0x50,
        CPR_2MINUTES_FINISHED = 0x51,
        FBR_FEEDBACK_SENT = 0x52,
        FBR_CONNECTED = 0x53,
        FBR_FAILED = 0x54,
        FBR_DISCONNECTED = 0x55
    }

    /// <summary>
    /// Pairs a type id with the category that decides how the record's data is decoded.
    /// </summary>
    public struct SLog
    {
        public ETypeIdToLog Id;
        public ELogType TypeLog;
    }

    /// <summary>
    /// 13 status bytes plus 3 reserved bytes make 16, a multiple of 4. MarshalAs applies only when
    /// marshaling; in managed code, reserved stays null until it is assigned.
    /// </summary>
    public struct SAutoTest
    {
        public byte auto_test_battery;
        public byte auto_test_defibrilation;
        public byte auto_test_display;
        public byte auto_test_dsp;
        public byte auto_test_ecg;
        public byte auto_test_eeprom;
        public byte auto_test_fbr;
        public byte auto_test_paddles;
        public byte auto_test_peripheralData;
        public byte auto_test_powerSupply;
        public byte auto_test_sd;
        public byte auto_test_spo2;
        public byte auto_test_ui;
        //alinhamento de 4 bytes- campo fora de alinhamento
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] reserved;
    };

    /// <summary>
    /// Five one-byte fields with no reserved bytes, so it marshals to 5 bytes.
    /// </summary>
    public struct SPowerSupply
    {
        public byte power_supply_3v3_bkp_pg;
        public byte power_supply_3v3_pg;
        public byte power_supply_4v5_pg;
        public byte power_supply_5v_pg;
        public byte power_supply_12v_pg;
    };
    /// <summary>
    /// Lookup table for GetLogById, with 37 entries. Each id should appear once, because a later
    /// duplicate is never reached.
    /// </summary>
    public static readonly SLog[] EntityLogs = new SLog[] {
        new SLog() { Id = ETypeIdToLog.FILE_NAME, TypeLog = ELogType.LOG_TYPE_FILE_INFO },
        new SLog() { Id = ETypeIdToLog.SYSTEM_ON, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.SYSTEM_OFF, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.AUTOTEST, TypeLog = ELogType.LOG_TYPE_AUTOTEST_RUN },
        new SLog() { Id = ETypeIdToLog.USB_DETECTED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.CHARGER_DETECTED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.POWER_SUPPLY_FAILED, TypeLog = ELogType.LOG_TYPE_POWER_SUPPLY_FAILED },
        new SLog() { Id = ETypeIdToLog.NOT_OEM_BATTERY, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.LOW_BATTERY_SHUTDOWN, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.NOT_OEM_PADDLES, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.SPO2_CONNECTED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.SPO2_FAILED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.SPO2_DISCONNECTED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.EQUIPMENT_OPENED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.PADDLES_CONNECTED, TypeLog = ELogType.LOG_TYPE_STATUS },
        new SLog() { Id = ETypeIdToLog.PADDLES_DISCONNECTED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.PATIENT_DETECTED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.PATIENT_DISCONNECTED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.ANALYSIS_START, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.ANALYSIS_FAILED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.ANALYSIS_END, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.SHOCK_ADVISED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.SHOCK_NOT_ADVISED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.PATIENT_IMPEDANCE, TypeLog = ELogType.LOG_TYPE_PATIENT_IMPEDANCE },
        new SLog() { Id = ETypeIdToLog.CHARGING_CAPACITOR, TypeLog = ELogType.LOG_TYPE_CAPACITOR_CHARGING },
        new SLog() { Id = ETypeIdToLog.CAPACITOR_CHARGED, TypeLog = ELogType.LOG_TYPE_CAPACITOR_CHARGED },
        new SLog() { Id = ETypeIdToLog.BUTTON_NOT_PRESSED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.BUTTON_PRESSED, TypeLog = ELogType.LOG_TYPE_BUTTON_PRESSED },
        new SLog() { Id = ETypeIdToLog.SHOCK_FAILED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.SHOCK_DELIVERED, TypeLog = ELogType.LOG_TYPE_SHOCK_ENERGY },
        new SLog() { Id = ETypeIdToLog.ECG_SAMPLE, TypeLog = ELogType.LOG_TYPE_ECG_SAMPLE },
        new SLog() { Id = ETypeIdToLog.CPR_2MINUTES_STARTED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.CPR_2MINUTES_FINISHED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.FBR_FEEDBACK_SENT, TypeLog = ELogType.LOG_TYPE_STATUS },
        new SLog() { Id = ETypeIdToLog.FBR_CONNECTED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.FBR_FAILED, TypeLog = ELogType.LOG_TYPE_SINGLE },
        new SLog() { Id = ETypeIdToLog.FBR_DISCONNECTED, TypeLog = ELogType.LOG_TYPE_SINGLE }
    };

    /// <summary>
    /// Linear scan of EntityLogs that returns the first match. An unknown id gives null rather than
    /// an exception, so callers must check HasValue.
    /// </summary>
    public static SLog? GetLogById(byte id)
    {
        // The comparison is done as byte, so raw frame bytes can be passed without casting to the
        // enum. A byte with no enum member never matches.
        foreach (var log in EntityLogs) if ((byte)log.Id == id) return log;

        return null;
    }
    /// <summary>
    /// Indexed by patient type 0 to 3. PATIENT_TYPE_STRINGS_LENGTH is derived from this array.
    /// </summary>
    public static readonly string[] TypePacientName = new string[] { "NO_PADDLES", "NEWBORN", "INFANT", "ADULT" };
    /// <summary>
    /// Keep the same length and order as TypePacientName.
    /// </summary>
    public static readonly string[] TypePacientNamePortuguese = new string[] { "SEM PÁS", "Bebê", "Infatil", "Adulto" };
    /// <summary>
    /// 35 names indexed by feedback request number. An index of 35 or more throws
    /// IndexOutOfRangeException, so check it against FEEDBACK_TYPE_STRINGS_LENGTH first.
    /// </summary>
    public static readonly string[] FeedbackTypeName = new string[] {
        "NO_UI_REQUEST"                     ,//,  /**< Sem solicitação para UI>*/
        "QRS_BEEP_REQUEST"                  ,//,  /**< Solicitação para Feedback sonoro QRS em RCP>*/
        "START_CPR_BEEP_REQUEST"            ,//,  /**< Solicitação para inicio de áudio RCP>*/
        "STOP_CPR_BEEP_REQUEST"             ,//,  /**< Solicitação para fim do áudio RCP>*/
        "OPENING_PAGE_REQUEST"              ,//,  /**< Solicitação para tela de inicialização>*/
        "BOOTLOADER_PAGE_REQUEST"           ,//,  /**< Solicitação para tela de inicialização>*/
        "CHARGER_CONNECTED_PAGE_REQUEST"    ,//,  /**< Solicitação para tela de informação de alimentação conectada>*/
        "READY_TO_USE_REQUEST"              ,//,  /**< Solicitação para tela de equipamento pronto para uso>*/
        "STAY_CALM_ASK_FOR_HELP_REQUEST"    ,//,  /**< Solicitação para tela de ficar calmo e pedir ajuda>*/
        "REMOVE_FROM_PACKAGE_REQUEST"       ,//,  /**< Solicitação para tela de remover da embalagem>*/
        "CONNECT_ELECTRODES_REQUEST"        ,//,  /**< Solicitação para tela para conectar eletrodos>*/
        "OPEN_SHIRT_REQUEST"                ,//,  /**< Solicitação para tela para abrir camisa>*/
        "STAY_AWAY_FROM_PATIENT_REQUEST"    ,//,  /**< Solicitação para tela para ficar longe do paciente>*/
        "KEEP_AWAY_REQUEST"                 ,//,  /**< Solicitação para tela para mantenha-se afastado>*/ 
        "ANALYSING_REQUEST"                 ,//,  /**< Solicitação para tela de análise em andamento>*/
        "TREATMENT_NOT_ADVISED_REQUEST"     ,//,  /**< Solicitação para tela de não aconselhado o tratamento>*/
        "IF_NOT_CIRCULATING_PERFORM_CPR_REQUEST",//,    /**< Solicitação para tela de se não estiver circulando executar RCP caso contrário colocar FBR>*/
        "PLACE_FBR_REQUEST"                     ,//,    /**< Solicitação para tela colocar FBR>*/
        "PERFORM_CPR_REQUEST"               ,//,  /**< Solicitação para tela de executar RCP>*/
        "TREATMENT_ADVISED_REQUEST"         ,//,  /**< Solicitação para tela de tratamento aconselhado>*/
        "PRESS_TREATMENT_BUTTON_REQUEST"    ,//,  /**< Solicitação para tela de pressione o botão>*/
        "TREATMENT_PERFORMED_REQUEST"       ,//,  /**< Solicitação para tela de tratamento executado>*/
        "TREATMENT_NOT_PERFORMED_REQUEST"   ,//,  /**< Solicitação para tela de tratamento não executado>*/
        "PLACE_ELECTRODES_ON_THE_PATIENT_REQUEST",//,/**< Solicitação para tela de coloque os eletrodos no paciente>*/
        "PEDIATRIC_MODE_REQUEST"            ,//,  /**< Solicitação para tela de modo pediatrico>*/  
        "ADULT_MODE_REQUEST"                ,//,  /**< Solicitação para tela de modo adulto>*/
        "SELECTED_LANGUAGE_REQUEST"         ,//,  /**< Solicitação para tela linguagena selecionada>*/
        "LOW_BATTERY_REQUEST"               ,//,  /**< Solicitação para colocar informação de bateria fraca>*/
         "MAINTENANCE_LOW_BATTERY_REQUEST"  ,//,/**< Solicitação para tela desligar no modo manutenção com bateria fraca>*/
        "MAINTENANCE_HW_FAILURE_REQUEST"    ,//,/**< Solicitação para tela desligar no modo manutenção com falha no hardware >*/
        "GOOD_COMPRESSIONS_REQUEST"         ,//,/**< Solicitação para tela boas compressões >*/
        "PUSH_HARDER_REQUEST"               ,//,/**< Solicitação para tela pressione mais forte >*/
        "PUSH_WEAKER_REQUEST"               ,//,/**< Solicitação para tela pressione mais fraco >*/
        "FOLLOW_BEEP_RHYTHM_REQUEST"        ,//,/**< Solicitação para tela siga o ritmo do sinal audivel >*/
        "CONTINUE_CPR_REQUEST"               //,/**< Solicitação para tela continue a RCP */
    };
    /// <summary>
    /// Pairs by position with FeedbackTypeName. Its length is not published separately, so it must
    /// keep the same 35 entries.
    /// </summary>
    public static readonly string[] FeedbackTypeNameInPortuguese = new string[] {
        "NO_UI_REQUEST"                     ,//,  /**< Sem solicitação para UI>*/
        "QRS_BEEP_REQUEST"                  ,//,  /**< Solicitação para Feedback sonoro QRS em RCP>*/
        "START_CPR_BEEP_REQUEST"            ,//,  /**< Solicitação para inicio de áudio RCP>*/
        "STOP_CPR_BEEP_REQUEST"             ,//,  /**< Solicitação para fim do áudio RCP>*/
        "OPENING_PAGE_REQUEST"              ,//,  /**< Solicitação para tela de inicialização>*/
        "BOOTLOADER_PAGE_REQUEST"           ,//,  /**< Solicitação para tela de inicialização>*/
        "Carregador conectado"              ,//,  /**< Solicitação para tela de informação de alimentação conectada>*/
        "Pronto para uso"                   ,//,  /**< Solicitação para tela de equipamento pronto para uso>*/
        "Fique calmo e peça ajuda"          ,//,  /**< Solicitação para tela de ficar calmo e pedir ajuda>*/
        "Remove da mochila"                 ,//,  /**< Solicitação para tela de remover da embalagem>*/
        "Conecte os eletrodos"              ,//,  /**< Solicitação para tela para conectar eletrodos>*/
        "Abra a camiseta"                   ,//,  /**< Solicitação para tela para abrir camisa>*/
        "Fique longe do paciente"           ,//,  /**< Solicitação para tela para ficar longe do paciente>*/
        "Mantenha-se afastado(a)"           ,//,  /**< Solicitação para tela para mantenha-se afastado>*/ 
        "Analisando..."                     ,//,  /**< Solicitação para tela de análise em andamento>*/
        "Tratamento não indicado"           ,//,  /**< Solicitação para tela de não aconselhado o tratamento>*/
        "Sem circulação. Execute a RCP",//,    /**< Solicitação para tela de se não estiver circulando executar RCP caso contrário colocar FBR>*/
        "Coloque o dispositivo de FBR"      ,//,    /**< Solicitação para tela colocar FBR>*/
        "Execute a RCP"                     ,//,  /**< Solicitação para tela de executar RCP>*/
        "Tratamento aconselhável"           ,//,  /**< Solicitação para tela de tratamento aconselhado>*/
        "Pressione o botão para tratamento" ,//,  /**< Solicitação para tela de pressione o botão>*/
        "Tratamento executado"              ,//,  /**< Solicitação para tela de tratamento executado>*/
        "Tratamento não executado"          ,//,  /**< Solicitação para tela de tratamento não executado>*/
        "Conectado os eletrodos no paciente",//,/**< Solicitação para tela de coloque os eletrodos no paciente>*/
        "Modo pediátrico"                   ,//,  /**< Solicitação para tela de modo pediatrico>*/  
        "Modo adulto"                       ,//,  /**< Solicitação para tela de modo adulto>*/
        "Linguagem selecionada"             ,//,  /**< Solicitação para tela linguagena selecionada>*/
        "Bateria fraca"                     ,//,  /**< Solicitação para colocar informação de bateria fraca>*/
         "Pedido de manutenção em bateria fraca" ,//,/**< Solicitação para tela desligar no modo manutenção com bateria fraca>*/
        "MAINTENANCE_HW_FAILURE_REQUEST"    ,//,/**< Solicitação para tela desligar no modo manutenção com falha no hardware >*/
        "Boas compressões"                  ,//,/**< Solicitação para tela boas compressões >*/
        "Pressione mais forte"              ,//,/**< Solicitação para tela pressione mais forte >*/
        "Pressione mais fraco"              ,//,/**< Solicitação para tela pressione mais fraco >*/
        "Siga o ritmo do sinal audível"     ,//,/**< Solicitação para tela siga o ritmo do sinal audivel >*/
        "Continue a RCP"                     //,/**< Solicitação para tela continue a RCP */
    };
    /// <summary>
    /// Same bytes as StandartRequest.HEADER_BYTE and TAIL_BYTE. Change both together.
    /// </summary>
    public enum EPacketHeader
    {
        E_HEADER_BYTE = 0x5A,
        E_TAIL_BYTE = 0xA5
    }
    /// <summary>
    /// Offsets counted from the byte after the header: the size byte, then the type id, then the
    /// data.
    /// </summary>
    public enum EPosPayload
    {
        E_POS_SIZE_PAYLOAD = 0,
        E_POS_TYPE_ID_LOG = 1,
        E_POS_START_DATA_PAYLOAD = 2
    }
    public enum ETypeErrors
    {
        E_NONE = 0x00,
        E_HEADER_BYTE_NOUT_FOUND = 0x1,
        E_TAIL_BYTE_NOT_FOUND = 0x2,
        E_INVALID_REQUEST_RANGE = 0x3,
        E_INVALID_CHECKSUM = 0x4,
    }
    /// <summary>
    /// Same values as EFunctionDCU. Keep both equal.
    /// </summary>
    public enum ETypeIdFunctions
    {
        E_RESET_BOOT = 0x4B,
        E_HANDSHAKE = 0x42,
        E_LOGS_DOWNLOAD = 0x47
    }

    /// <summary>
    /// The byte casts hold only while each array has fewer than 256 entries.
    /// </summary>
    public static readonly byte PATIENT_TYPE_STRINGS_LENGTH = (byte)TypePacientName.Length;
    public static readonly byte FEEDBACK_TYPE_STRINGS_LENGTH = (byte)FeedbackTypeName.Length;

    /// <summary>
    /// The byte type limits this value to 255.
    /// </summary>
    public static readonly byte ECG_SAMPLE_LOG_SIZE_IN_BYTES = 250;

    /// <summary>
    /// Frame layout is [0x5A][size][type id][payload][8-byte timestamp][0x00][checksum
    /// low][checksum high][0xA5], which is payload.Length + 15 bytes. A null payload throws at
    /// payload.Length.
    /// </summary>
    public static byte[] BuildLogById(ETypeIdToLog eTypeIdLog, in byte[] payload, long timestamp = 0)
    {
        // The size counts the type id and the payload only. Example: a 3-byte payload gives 4. The
        // byte cast below wraps, so a 255-byte payload writes 0.
        var payloadSize = payload.Length + 1 /* @see ETypeIdLog */;
        var buildLog = new List<byte>();

        try
        {
            buildLog.Add((byte)EPacketHeader.E_HEADER_BYTE);
            buildLog.Add((byte)payloadSize);
            buildLog.Add((byte)eTypeIdLog);
            foreach (var b in payload) buildLog.Add(b);
            // 0 means now in UTC Unix milliseconds, so a literal zero timestamp cannot be sent.
            if (timestamp == 0)
                timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            var timestampBytes = BitConverter.GetBytes(timestamp).ToList();
            // GetBytes uses machine order. Reversing on big-endian machines keeps the frame
            // little-endian.
            if (!BitConverter.IsLittleEndian) timestampBytes.Reverse();
            timestampBytes.ForEach(b => { buildLog.Add(b); });
            // This zero byte is inside the checksummed range but adds nothing to the sum.
            buildLog.Add(0);
            // Sums every byte from the type id onward, leaving out the header and size byte. The
            // ushort cast keeps the low 16 bits.
            int checkSum = (ushort)buildLog.Skip(2).Select(b => (int)b).Sum();
            // Data sum plus checksum equals 0 modulo 65536. Example: a sum of 0x0123 gives 0xFEDD,
            // and 0x0123 + 0xFEDD = 0x10000.
            checkSum = unchecked((~checkSum + 1) & 0xFFFF); /*checksum 2's complement*/
            // Low byte first, then high, which is the order StandartRequest reads back.
            buildLog.Add(HandleBytes.GetLowByte(checkSum));
            buildLog.Add(HandleBytes.GetHighByte(checkSum));
            buildLog.Add((byte)EPacketHeader.E_TAIL_BYTE);
            return buildLog.ToArray();
        }
        finally 
        { 
            // ToArray has already copied the bytes, so clearing the list leaves the returned array
            // intact.
            buildLog.Clear();
        }
    }
}
