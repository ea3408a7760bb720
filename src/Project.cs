namespace Tida
{
	/// <summary>
	/// Project class.
	/// </summary>
	
	// A class to describe a Project.

	internal class Project
	{
		
		private string _id = "";
		private string _number = "";
		private string _name = "";

		// Constructor for class Project.
		public Project(string name)
		{
			_id = Util.DUMMY_PROJECT;
			_name = name;
		}

		// Constructor for class Project
		public Project(string id, string number, string name)
		{
			
			_id = id;
			_number = number;
			_name = name;
		}

		// Properties
		public string Id { get { return _id; } }

		public string Number { get { return _number; } }

		public string Name { get { return _name; } }

		public override string ToString()
		{
			// The number is padded to 8 characters so the names line up in a list; for example
			// "P12" gives "P12      - Name".
			if (_number.Length > 0)
				return _number.PadRight(Util.PROJECT_NO_LENGTH, ' ') +  " - " + _name;
			else
				return _name;
		}
	}
}
