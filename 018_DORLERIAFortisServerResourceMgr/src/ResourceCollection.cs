/*
 * Keyed store for localized strings and other objects, held in one Hashtable. Adding an existing
 * key overwrites its value. Looking up a missing key gives null, or an empty string for text.
 */
using System.Collections;

namespace DORLERIA.Fortis.Server.ResourceMgr
{
	public class ResourceCollection
	{
		private Hashtable _ht = new Hashtable();

		public ResourceCollection()
		{

		}

	public object GetResource(string key)
	{
		object obj = null;
		obj = (object)_ht[key];
		return obj;
	}

		public string GetText(string key)
		{
			string txt = "";

			txt = (string)_ht[key];
			if(txt==null)
				return "";
			return txt;
		}

		public void AddResource(string key, object obj)
		{
			if (!_ht.ContainsKey(key))
				_ht.Add(key, obj);
			else
				_ht[key]=obj;
		}

		public void AddText(string key, string txt)
		{
			if (!_ht.ContainsKey(key))
				_ht.Add(key, txt);
			else
				_ht[key]=txt;
		}
	}
}
