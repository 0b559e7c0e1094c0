// Stands in for the NCMB mobile backend SDK and its server: a small working replacement. In place
// of the server, each class's objects are kept in a JSON file in the folder that the environment
// variable NCMB_STORE names, else ncmb-store/ under the current folder. Callbacks come at once.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace NCMB
{
	public class NCMBException : Exception
	{
		public NCMBException (Exception inner) : base (inner.Message, inner)
		{
		}
	}

	public class NCMBObject
	{
		internal string className;
		internal Dictionary<string, object> fields = new Dictionary<string, object> ();

		public NCMBObject (string className)
		{
			this.className = className;
		}

		public object this [string key] {
			get { return fields.TryGetValue (key, out object value) ? value : null; }
			set { fields [key] = value; }
		}

		public void SaveAsync (NCMBCallback callback)
		{
			NCMBException error = null;
			try {
				List<NCMBObject> stored = Read (className);
				stored.Add (this);
				string path = StorePath (className);
				Directory.CreateDirectory (Path.GetDirectoryName (path));
				File.WriteAllText (path, JsonMapper.ToJson (stored.ConvertAll (o => o.fields)));
			} catch (Exception e) {
				error = new NCMBException (e);
			}
			if (callback != null) callback (error);
		}

		internal static string StorePath (string className)
		{
			string folder = Environment.GetEnvironmentVariable ("NCMB_STORE");
			return Path.Combine (string.IsNullOrEmpty (folder) ? "ncmb-store" : folder, className + ".json");
		}

		// The stored objects of a class; none while its file does not exist.
		internal static List<NCMBObject> Read (string className)
		{
			List<NCMBObject> stored = new List<NCMBObject> ();
			string path = StorePath (className);
			if (!File.Exists (path)) return stored;
			JsonData data = JsonMapper.ToObject (File.ReadAllText (path));
			for (int i = 0; i < data.Count; i++) {
				NCMBObject obj = new NCMBObject (className);
				foreach (string key in data [i].Keys) {
					JsonData v = data [i] [key];
					obj [key] = v.IsInt ? (int)v : v.IsLong ? (long)v : v.IsDouble ? (double)v : v.IsBoolean ? (bool)v : (object)(string)v;
				}
				stored.Add (obj);
			}
			return stored;
		}
	}
}
