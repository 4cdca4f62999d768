// Replacement of the Kii Cloud SDK and its server (a server that can't be had here), written from
// the game's callers. This is the server: users and objects, kept in memory or in the KII_STORE file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace KiiCorp.Cloud.Core
{
	internal static class KiiCloudServer
	{
		internal class StoredObject
		{
			public string Owner { get; set; }
			public string Bucket { get; set; }
			public Dictionary<string, string> Values { get; set; }
		}

		internal class Store
		{
			public Dictionary<string, string> Users { get; set; } = new Dictionary<string, string> ();
			public List<StoredObject> Objects { get; set; } = new List<StoredObject> ();
		}

		static readonly object sync = new object ();
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true, PropertyNamingPolicy = JsonNamingPolicy.CamelCase };
		static Store store = new Store ();
		static string path;
		static bool initialized;

		internal static void Initialize ()
		{
			lock (sync) {
				path = Environment.GetEnvironmentVariable ("KII_STORE");
				if (!string.IsNullOrEmpty (path)) {
					// With KII_STORE set, users and objects last across runs in that JSON file;
					// without it they last only for the process.
					store = File.Exists (path) ? JsonSerializer.Deserialize<Store> (File.ReadAllText (path), options) ?? new Store () : new Store ();
				}
				initialized = true;
			}
		}

		internal static string Text (object value)
		{
			return Convert.ToString (value, CultureInfo.InvariantCulture);
		}

		internal static void Register (string name, string password)
		{
			lock (sync) {
				CheckInitialized ();
				if (string.IsNullOrEmpty (name) || string.IsNullOrEmpty (password)) {
					throw new ArgumentException ("User name and password must not be empty");
				}
				if (store.Users.ContainsKey (name)) {
					throw new InvalidOperationException ("User name is already taken: " + name);
				}
				store.Users [name] = password;
				Write ();
			}
		}

		internal static void LogIn (string name, string password)
		{
			lock (sync) {
				CheckInitialized ();
				string known;
				if (name == null || !store.Users.TryGetValue (name, out known) || known != password) {
					throw new UnauthorizedAccessException ("Wrong user name or password");
				}
			}
		}

		// Stores the values as a new object, or updates the object saved before if it is still there.
		internal static StoredObject Save (StoredObject saved, string owner, string bucket, Dictionary<string, string> values)
		{
			lock (sync) {
				CheckUser (owner);
				if (saved == null || !store.Objects.Contains (saved)) {
					saved = new StoredObject { Owner = owner, Bucket = bucket };
					store.Objects.Add (saved);
				}
				// A save replaces the object's whole set of values.
				saved.Values = values;
				Write ();
				return saved;
			}
		}

		internal static void DeleteBucket (string owner, string bucket)
		{
			lock (sync) {
				CheckUser (owner);
				store.Objects.RemoveAll (o => o.Owner == owner && o.Bucket == bucket);
				Write ();
			}
		}

		// Counts the objects that have the grouping key and match every filter, per value of that key.
		internal static List<KeyValuePair<string, int>> Count (string groupingKey, KeyValuePair<string, string>[] filters)
		{
			lock (sync) {
				CheckInitialized ();
				// Counts are made from the stored objects at each call, comparing values as
				// invariant-culture text.
				return store.Objects
					.Where (o => o.Values != null && o.Values.ContainsKey (groupingKey)
						&& filters.All (f => o.Values.TryGetValue (f.Key, out string v) && v == f.Value))
					.GroupBy (o => o.Values [groupingKey])
					.Select (g => new KeyValuePair<string, int> (g.Key, g.Count ()))
					.ToList ();
			}
		}

		internal static void CheckInitialized ()
		{
			if (!initialized) {
				throw new InvalidOperationException ("Kii.Initialize has not been called");
			}
		}

		static void CheckUser (string owner)
		{
			CheckInitialized ();
			if (owner == null || !store.Users.ContainsKey (owner)) {
				throw new InvalidOperationException ("No such user: " + owner);
			}
		}

		static void Write ()
		{
			if (!string.IsNullOrEmpty (path)) {
				File.WriteAllText (path + ".tmp", JsonSerializer.Serialize (store, options));
				File.Move (path + ".tmp", path, true);
			}
		}
	}
}
