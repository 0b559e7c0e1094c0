// Stands in for the NCMB SDK's queries: they sort, limit and count what the replacement store holds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NCMB
{
	public class NCMBQuery<T> where T : NCMBObject
	{
		private string className;
		private string orderKey;

		/// <summary>
		/// No cap here, unlike the NCMB service, which returns at most 100 objects when no limit is
		/// set.
		/// </summary>
		public int Limit = int.MaxValue;

		public NCMBQuery (string className)
		{
			this.className = className;
		}

		public NCMBQuery<T> OrderByDescending (string key)
		{
			orderKey = key;
			return this;
		}

		public void FindAsync (NCMBQueryCallback<T> callback)
		{
			List<T> found = null;
			NCMBException error = null;
			try {
				IEnumerable<T> stored = NCMBObject.Read (className).Cast<T> ();
				if (orderKey != null) stored = stored.OrderByDescending (o => o [orderKey]);
				found = stored.Take (Limit).ToList ();
			} catch (Exception e) {
				error = new NCMBException (e);
			}
			callback (found, error);
		}

		public void CountAsync (NCMBCountCallback callback)
		{
			int count = 0;
			NCMBException error = null;
			try {
				count = NCMBObject.Read (className).Count;
			} catch (Exception e) {
				error = new NCMBException (e);
			}
			callback (count, error);
		}
	}
}
