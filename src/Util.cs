using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Tida
{
	/// <summary>
	/// Summary description for Util.
	/// </summary>
	internal class Util
	{
		public const string APPLICATION_NAME = "Tida";
		public const string APPLICATION_VERSION = "2.62";
		public const string USER_NAME = "TIDA";
		public const string CONNECTION_STRING1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=db1.mdb;User Id=admin;Password=;";
		public const string CONNECTION_STRING2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=Tida.mdb;User Id=admin;Password=;";
		public const string IN = "INNE";
		public const string OUT = "UTE";
		public const string FLEX_SECTION = "FLEX";
		public const string FLEX_KEY_HOUR = "Hours";
		public const string FLEX_KEY_MINUTE = "Minutes";
		public const string FLEX_KEY_SECOND = "Seconds";
		public const string ALARM_SECTION = "ALARM";
		public const string ALARM_KEY_HOUR = "Hour";
		public const string ALARM_KEY_MINUTE = "Minute";
		public const string ALARM_KEY_ACTIVATED = "Activated";
		public const string ALARM_KEY_SOUND = "Sound";
		public const string DUMMY_PROJECT = "This is a dummy project";
		public const string SOUND_ALARM = "Tida.beep.wav";
		public const string SOUND_CONSTRUCTION = "Tida.construction.wav"; 
		public const string SOUND_CRASH = "Tida.crash.wav"; 
		public const string SOUND_DAFFY = "Tida.daffyduck.wav"; 
		public const string SOUND_FAMILYGUY = "Tida.familyguy.wav"; 
		public const string SOUND_HOMER = "Tida.homersimpson.wav"; 
		public const string SOUND_INDEPENDENCEDAY = "Tida.independenceday.wav";
		public const string KEY_VERSION = "Version";
		public const string KEY_WORKTIME = "Worktime";

		private const string INI_FILE = @"\Tida.ini";
		private const int INI_SIZE = 255;
	
		public const int DIVIDER_LENGHT = 3;
		public const int PROJECT_NO_LENGTH = 8;

		public static string connectionString = "";

		// Keeps the sound being played pinned, since PlaySound reads it after returning.
		private static GCHandle _soundHandle;

		[DllImport("kernel32")]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section, string key,
			string def, StringBuilder retVal, int size, string filePath);

		[DllImport("winmm.DLL", EntryPoint="PlaySound", SetLastError=true)]
		private static extern int WCE_PlaySoundBytes(
			byte [] szSound,
			IntPtr hMod,
			int flags);

		private enum Flags :int
		{
			SND_SYNC = 0x0000 ,  /* play synchronously (default) */
			SND_ASYNC = 0x0001 ,  /* play asynchronously */
			SND_NODEFAULT = 0x0002 ,  /* silence (!default) if sound not found */
			SND_MEMORY = 0x0004 ,  /* pszSound points to a memory file */
			SND_LOOP = 0x0008 ,  /* loop the sound until next sndPlaySound */
			SND_NOSTOP = 0x0010 ,  /* don't stop any currently playing sound */
			SND_NOWAIT = 0x00002000,  /* don't wait if the driver is busy */
			SND_ALIAS = 0x00010000,  /* name is a registry alias */
			SND_ALIAS_ID = 0x00110000,  /* alias is a predefined ID */
			SND_FILENAME = 0x00020000,  /* name is file name */
			SND_RESOURCE = 0x00040004   /* name is resource name or atom */
		}

		public enum MessageType
		{
			eInformation = 0,
			eWarning = 1,
			eError = 2
		}

		public static void WriteINIString(string section, string key, string value)
		{
			// The settings file always sits beside the executable, so the program folder must be
			// writable for settings to persist; INI_FILE supplies the leading backslash.
			string INIFile = Path.GetDirectoryName(Application.ExecutablePath) + INI_FILE;
			WritePrivateProfileString(section, key, value, INIFile);
		}

		/// <summary>
		/// Returns def, an empty string unless given, when the section, key or file is missing; a
		/// stored empty value is returned as it is.
		/// </summary>
		public static string ReadINIString(string section, string key, string def = "")
		{
			// Values longer than INI_SIZE minus one character are cut off by
			// GetPrivateProfileString.
			StringBuilder temp = new StringBuilder(INI_SIZE);
			string INIFile = Path.GetDirectoryName(Application.ExecutablePath) + INI_FILE;
			GetPrivateProfileString(section, key, def, temp, INI_SIZE, INIFile);
			return temp.ToString();
		}

		/// <summary>
		/// Each MessageType shows exactly one box; a value outside the enum shows nothing. Captions
		/// are Swedish to match the rest of the interface.
		/// </summary>
		public static void ShowMessageBox(IWin32Window owner, string message, MessageType type)
		{
			if (type == MessageType.eInformation)
			{
				MessageBox.Show(owner, message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			if (type == MessageType.eWarning)
			{
				MessageBox.Show(owner, message, "Varning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			if (type == MessageType.eError)
			{
				MessageBox.Show(owner, message, "Fel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		/// <summary>
		/// The sound name must be a full manifest resource name such as SOUND_ALARM; an unknown
		/// name yields a null stream and fails on Length.
		/// </summary>
		public static void PlayAlarm(string sound)
		{
			Stream str = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(sound);
			byte[] b = new byte[ str.Length ];
			// A single Read may return fewer bytes than requested; the count is not checked.
			str.Read( b, 0, (int)str.Length );
			str.Close();
			// With SND_ASYNC | SND_MEMORY the call returns at once while the sound plays from the
			// byte array, so the array stays pinned until a new call replaces the sound.
			GCHandle playing = _soundHandle;
			_soundHandle = GCHandle.Alloc( b, GCHandleType.Pinned );
			WCE_PlaySoundBytes( b , IntPtr.Zero, (int)Flags.SND_ASYNC | (int)Flags.SND_MEMORY );
			if ( playing.IsAllocated )
				playing.Free();
		}
	}
}
