using System;

namespace Tida
{
	/// <summary>
	/// User class.
	/// </summary>

	// A class to describe the user who stamps in and out.

	internal class User
	{
		private string _name = "";
		private int _currentProjectId = 0;
		private bool _in = false;
		private DateTime _dateTimeStampedIn;
		private TimeSpan _timeWorkedEarlierToday;

		// Constructor for class User. A new user is stamped out.
		public User(string name)
		{
			_name = name;
		}

		// Properties
		public int CurrentProjectId { get { return _currentProjectId; } set { _currentProjectId = value; } }

		public bool In { get { return _in; } set { _in = value; } }

		// Out is always the opposite of In.
		public bool Out { get { return !_in; } }

		public DateTime DateTimeStampedIn { get { return _dateTimeStampedIn; } set { _dateTimeStampedIn = value; } }

		public TimeSpan TimeWorkedEarlierToday { get { return _timeWorkedEarlierToday; } set { _timeWorkedEarlierToday = value; } }
	}
}
