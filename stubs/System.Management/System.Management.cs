// Stand-in for System.Management (WMI), a Windows service that Mono does not have.
// It answers the two win32_logicaldisk queries of EVBENIADrivesComboBox from the
// machine's own drives (System.IO.DriveInfo).
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace System.Management
{
	public class ManagementObject
	{
		private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

		internal ManagementObject(DriveInfo drive)
		{
			properties["Name"] = drive.Name;
			switch (drive.DriveType)
			{
				case DriveType.Fixed:
					properties["MediaType"] = 12u;	// FixedMedia
					break;
				case DriveType.Removable:
				case DriveType.CDRom:
					properties["MediaType"] = 11u;	// RemovableMedia
					break;
				default:
					properties["MediaType"] = 0u;	// Unknown
					break;
			}
			properties["VolumeName"] = drive.IsReady ? drive.VolumeLabel : null;
		}

		public object this[string propertyName]
		{
			get { return properties[propertyName]; }
		}
	}

	public class ManagementObjectSearcher
	{
		private readonly string query;

		public ManagementObjectSearcher(string queryString)
		{
			query = queryString;
		}

		/// <summary>
		/// Every logical disk, or only the one whose Name the WQL string literal after
		/// "where Name=" gives (\\ and \' undone).
		/// </summary>
		public List<ManagementObject> Get()
		{
			string name = null;
			int where = query.IndexOf(" where Name='", StringComparison.OrdinalIgnoreCase);
			if (where >= 0)
			{
				StringBuilder literal = new StringBuilder();
				for (int i = where + " where Name='".Length; i < query.Length && query[i] != '\''; i++)
				{
					if (query[i] == '\\' && i + 1 < query.Length)
						i++;
					literal.Append(query[i]);
				}
				name = literal.ToString();
			}
			List<ManagementObject> result = new List<ManagementObject>();
			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				if (name == null || drive.Name == name)
					result.Add(new ManagementObject(drive));
			}
			return result;
		}
	}
}
