using System;
using System.ComponentModel;

namespace TSFileTransfer
{
	/// <summary>
	/// Error codes returned by the file interface. TSE_OK is the only success value, and callers
	/// compare against it.
	/// </summary>
	public enum TSFILEIO_ERRORS
	{
        TSE_OK,
        TSE_DEVICE_NOT_AVAILABLE,
        TSE_CLIENT_NOT_AVAILABLE,
        TSE_COMM_NOT_STARTED,
        TSE_SEND_FAILURE,
        TSE_RECEIVE_FAILURE,
        TSE_INVALID_MESSAGE,
        TSE_INVALID_FILE,
        TSE_INVALID_DIRECTORY,
        TSE_SEND_FILE_FAILED,
        TSE_RECEIVE_FILE_FAILED,
        TSE_GET_DISK_SPACE_FAILED,
        TSE_RENAME_FILE_FAILED,
        TSE_CREATE_DIRECTORY_FAILED,
        TSE_GET_SERIAL_NUM_FAILED,
        TSE_FUNCTION_NOT_SUPPORTED,
        TSE_FINISH_UPGRADE_FAILED,
        TSE_INVALID_OPERATION,
        TSE_ACCESS_DENIED,
        TSE_IO_ERROR,
        TSE_OUT_OF_MEMORY,
        TSE_GENERAL_FAILURE,
        TSE_FILE_ALREADY_EXISTS,
        TSE_TOO_MANY_OPEN_FILES,
        TSE_DISK_FULL,
        TSE_FILE_READONLY,
        TSE_DIRECTORY_NOT_EMPTY
    };

	public enum TSFILEIO_STATUS
	{
        TSS_NOT_CONNECTED,
        TSS_IDLE,
        TSS_SENDING_FILE,
        TSS_RECEIVING_FILE,
        TSS_RECEIVING_DIR_LIST,
        TSS_RECEIVING_DISK_SPACE,
        TSS_DELETING_FILE,
        TSS_SETTING_FILE_INFO,
        TSS_RENAMING_FILE,
        TSS_CREATING_DIRECTORY,
        TSS_FINISHING_UPGRADE
	};

	/// <summary>
	/// Selects whether file transfers run against the instrument or are simulated at the file or
	/// communication level.
	/// </summary>
	public enum TSFILEIO_SIMULATION_MODE
	{
        TSSM_OFF,			// not in simulation mode
        TSSM_FILE_LEVEL,	// simulate file interface only
        TSSM_COMM_LEVEL		// simulate low-level comm link
    };

	public enum enum_TSFILEIO_VERSION_COMPONENT 
	{
	    /// <summary>
	    /// The description text gives each component its display label.
	    /// </summary>
	    [DescriptionAttribute("TopPass Version")]
		eTSVC_TOPPASS,

	    [DescriptionAttribute("FPGA Version")]
		eTSVV_FPGA,

	    [DescriptionAttribute("PWR Board Version")]
		eTSVV_PWR,

		[DescriptionAttribute("MSC Board Version")]
		eTSVV_MSC,

	    [DescriptionAttribute("ACQ Board Version")]
        eTSVV_ACQ
	};

	public struct VERSION_INFO
	{
		public enum_TSFILEIO_VERSION_COMPONENT Component;
        public string Version; 
	};

	/// <summary>
	/// RunScript parses the first script word into this type without regard to case. COPY entries
	/// are not expanded by RunScript, so they are dropped.
	/// </summary>
	public enum TRANSFER_TYPE
	{
		DOWNLOAD,
		UPLOAD,
		UPLOAD_AND_COMPARE,
		COPY
	};

	public delegate void ProgressCallback(ProgressInfo progress);
}
