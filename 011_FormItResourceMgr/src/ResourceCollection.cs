/*
 * Stores resources and texts in one Hashtable keyed by string; adding an existing key overwrites
 * its value, and text lookups turn a missing key into an empty string.
 */
using System.Collections;

namespace FormIt.ResourceMgr
{
	public class ResourceCollection
	{
		private Hashtable _ht = new Hashtable();

		public ResourceCollection()
		{
		}
		public object GetResource(string key)
		{
			object obj=null;
			obj=_ht[key];
			return obj;
		}
		public string GetText(string key)
		{
			string s="";
			s=(string)_ht[key];
			if(s==null)
				return "";
			return s;
		}
		public void AddResource(string key,object obj)
		{
			if(!_ht.ContainsKey(key))
				_ht.Add(key,obj);
			else
				_ht[key] = obj;
		}
		public void AddText(string key,string txt)
		{
			if(!_ht.ContainsKey(key))
				_ht.Add(key,txt);
			else
				_ht[key] = txt;
		}
	}
}
