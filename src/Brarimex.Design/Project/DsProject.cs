/*
 * Project descriptor that holds a name and a version. At construction, the version is set from the
 * product version of the file containing this assembly.
 */
using System;
using System.Diagnostics;

namespace Brarimex.Design.Project {
	public class DsProject {
		private String name;
		private String version;
		
		public DsProject(String name) {
			Name = name;
			// Later code can overwrite this through the public setter.
			Version = FileVersionInfo.GetVersionInfo(typeof(DsProject).Assembly.Location).ProductVersion;
		}

		public String Name {
			get { return name; }
			set { name = value; }
		}
		
		public String Version {
			get { return version; }
			set { version = value; }
		}
	}
}
