using System;
using System.Collections;

namespace Tida
{
	/// <summary>
	/// Settings class.
	/// </summary>
	internal class Settings
	{
		// Struct Flex
		public struct sFlex
		{
			private int _hours;
			private int _minutes;
			private int _seconds;
			
			// Get/Set properties
			public int Hours { get { return _hours; } set { _hours = value; } }
			public int Minutes { get { return _minutes; } set { _minutes = value; } }
			public int Seconds { get { return _seconds; } set { _seconds = value; } }

			// Constructor
			public sFlex(int hours, int minutes, int seconds)
			{
				_hours = hours;
				_minutes = minutes;
				_seconds = seconds;
			}

		}
		
		// Struct Alarm
		public struct sAlarm
		{
			private TimeSpan _time;
			private bool _activated;
			private string _sound;
			// Get/Set properties
			public TimeSpan Time { get { return _time; } set { _time = value; } }
			public bool Activated { get { return _activated; } set { _activated = value; } }
			public string Sound { get { return _sound; } set { _sound = value; } }

			// Constructor
			public sAlarm(TimeSpan time, bool activated, string sound)
			{
				_time = time;
				_activated = activated;
				_sound = sound;
			}
		}

		public struct sWorktime
		{
			private TimeSpan _time;
			// Get/Set properties
			public TimeSpan Time { get { return _time; } set { _time = value; } }

			public sWorktime(TimeSpan time)
			{
				_time = time;
			}
		}


		/* Start of class code */
		// Private field that points to the instance
		private static Settings _instance = null;
		// Private variables
		private sFlex _flex;
		private ArrayList _projects;
		private sAlarm _alarm;
		private sWorktime _worktime;

		public Settings()
		{
			_flex = new sFlex(0,0,0);
			// Every Load method writes into this list and these structs in place, so LoadSettings
			// only overwrites the defaults set here.
			_projects = new ArrayList();
			// The alarm starts switched off at midnight; LoadAlarm replaces the sound with the INI
			// value even when that value is empty.
			_alarm = new sAlarm(new TimeSpan(0,0,0), false, Util.SOUND_ALARM);
			// Zero work time remains in force when the database has no Worktime setting, because
			// LoadWorktime then leaves it untouched.
			_worktime = new sWorktime(new TimeSpan(0,0,0));

		}

		// Public properties
		public static Settings Instance{get{if(_instance == null) 
												{_instance = new Settings();} 
											return _instance;}}

		/// <summary>
		/// sFlex is a struct, so callers get a copy; setting Hours on the result does not change
		/// the stored value.
		/// </summary>
		public sFlex Flex { get { return _flex; } }

		/// <summary>
		/// This returns the live list itself, and LoadProjects clears and refills that same object.
		/// </summary>
		public ArrayList Projects { get { return _projects; } }

		public sAlarm Alarm { get { return _alarm; } }

		public sWorktime Worktime { get { return _worktime; } }

		
		// Public members
		public void LoadSettings()
		{
			try
			{
				// The loads run in this order and stop at the first failure, so a bad Flex value
				// means projects, alarm and work time are not loaded; a missing one counts as zero.
				LoadFlex();
				LoadProjects();
				LoadAlarm();
				LoadWorktime();
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		// Private members

		// Read the Flex values from the INI file and
		// update the variables
		private void LoadFlex()
		{
			// Read values from INI file:
			_flex.Hours = Convert.ToInt32(Util.ReadINIString(Util.FLEX_SECTION, Util.FLEX_KEY_HOUR, "0"));
			_flex.Minutes = Convert.ToInt32(Util.ReadINIString(Util.FLEX_SECTION, Util.FLEX_KEY_MINUTE, "0"));
			_flex.Seconds = Convert.ToInt32(Util.ReadINIString(Util.FLEX_SECTION, Util.FLEX_KEY_SECOND, "0"));
		}		

		// Read the Projects from the database and
		// update the objects
		private void LoadProjects()
		{
			System.Data.DataTable projectTable = Data.GetProjects();

			// The list is cleared only after the query has returned, so a failing query leaves the
			// old projects in place.
			_projects.Clear();

			foreach (System.Data.DataRow projectRow in projectTable.Rows)
			{
				Project project = new Project(projectRow["Id"].ToString(),
					projectRow["ProjectNumber"].ToString(),
					projectRow["ProjectName"].ToString());

				_projects.Add(project);
			}
		}

		// Read the Alarm values from the INI file and
		// update the variables
		private void LoadAlarm()
		{
			int hour = 0;
			int minute = 0;

			// Read values from INI file:
			string alarmHour = Util.ReadINIString(Util.ALARM_SECTION, Util.ALARM_KEY_HOUR);
			
			// If the in the INI file is empty, set hour to zero.
			if (alarmHour.Length == 0)
				hour = 0;
			else
				hour = Convert.ToInt32(alarmHour);

			string alarmMinute = Util.ReadINIString(Util.ALARM_SECTION, Util.ALARM_KEY_MINUTE);

			// If the in the INI file is empty, set minute to zero.
			if (alarmMinute.Length == 0)
				minute = 0;
			else
				minute = Convert.ToInt32(alarmMinute);

			_alarm.Time = new TimeSpan(hour, minute, 0);

			string alarmActivated = Util.ReadINIString(Util.ALARM_SECTION, Util.ALARM_KEY_ACTIVATED);
			
			// If the value is empty set alarmactivated to false.
			if (alarmActivated.Length == 0)
				_alarm.Activated = false;
			else
				_alarm.Activated = Convert.ToBoolean(Convert.ToInt32(alarmActivated));

			string alarmSound = Util.ReadINIString(Util.ALARM_SECTION, Util.ALARM_KEY_SOUND);

			_alarm.Sound = alarmSound;
		}

		// Read the Worktime value from the database settings.
		private void LoadWorktime()
		{
			string settingWorktime = Data.GetSetting(Util.KEY_WORKTIME);

			// GetSetting returns "" when the row is missing and also when the query fails, so both
			// cases keep the current work time.
			if (settingWorktime != "")
			{
				// The stored value is in minutes; for example "480" becomes 8 hours.
				_worktime.Time = new TimeSpan(0, Convert.ToInt32(settingWorktime), 0);
			}
		}
	}
}
