// Replacement of the Kii Cloud SDK and its server (a server that can't be had here), written from
// the game's callers. This is the storage side: initialization, users, buckets and objects.
using System;
using System.Collections.Generic;
using KiiCorp.Cloud.Core;

namespace KiiCorp.Cloud.Storage
{
	public static class Kii
	{
		public enum Site { US, JP, CN, SG }

		/// <summary>
		/// The app id, key and site are ignored and nothing is contacted.
		/// </summary>
		public static void Initialize (string appId, string appKey, Site site)
		{
			KiiCloudServer.Initialize ();
			KiiUser.CurrentUser = null;
		}
	}

	public class KiiUser
	{
		static volatile KiiUser current;
		internal readonly string Name;

		KiiUser (string name)
		{
			Name = name;
		}

		public static KiiUser CurrentUser {
			get { return current; }
			internal set { current = value; }
		}

		public static KiiUser LogIn (string name, string password)
		{
			KiiCloudServer.LogIn (name, password);
			KiiUser user = new KiiUser (name);
			current = user;
			return user;
		}

		public static Builder BuilderWithName (string name)
		{
			return new Builder (name);
		}

		public void Register (string password)
		{
			KiiCloudServer.Register (Name, password);
			current = this;
		}

		public KiiBucket Bucket (string bucketName)
		{
			return new KiiBucket (this, bucketName);
		}

		public class Builder
		{
			readonly string name;

			internal Builder (string name)
			{
				this.name = name;
			}

			public KiiUser Build ()
			{
				return new KiiUser (name);
			}
		}
	}

	public class KiiBucket
	{
		readonly KiiUser user;
		internal readonly string Name;

		internal KiiBucket (KiiUser user, string name)
		{
			this.user = user;
			Name = name;
		}

		public KiiObject NewKiiObject ()
		{
			return new KiiObject (this);
		}

		public void Delete ()
		{
			KiiCloudServer.DeleteBucket (Owner (), Name);
		}

		internal string Owner ()
		{
			KiiCloudServer.CheckInitialized ();
			if (KiiUser.CurrentUser == null) {
				throw new InvalidOperationException ("No user is signed in");
			}
			return user.Name;
		}
	}

	public class KiiObject
	{
		readonly KiiBucket bucket;
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		KiiCloudServer.StoredObject saved;

		internal KiiObject (KiiBucket bucket)
		{
			this.bucket = bucket;
		}

		public object this [string key] {
			set { values [key] = value; }
		}

		public void Save ()
		{
			Dictionary<string, string> copy = new Dictionary<string, string> ();
			foreach (KeyValuePair<string, object> pair in values) {
				// Each value is kept as invariant text, so numbers and booleans become strings.
				copy [pair.Key] = KiiCloudServer.Text (pair.Value);
			}
			saved = KiiCloudServer.Save (saved, bucket.Owner (), bucket.Name, copy);
		}
	}
}
