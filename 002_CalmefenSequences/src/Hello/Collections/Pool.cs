using System;
using System.Collections.Generic;

namespace Hello.Collections
{
	/// <summary>
	/// Named pools of reusable objects, one PoolCollection per name.
	/// </summary>
	public class Pool
	{
		Dictionary<string, object> _collections = new Dictionary<string, object>();

		/// <summary>
		/// create builds a new object from the prefab, setup runs when one is handed out, reset when
		/// it comes back. preCreate objects are built at once and kept free.
		/// </summary>
		public void AddPrefab<T>(T pPrefab, string pName, Action<T, PoolCollection<T>> pSetup, Action<T> pReset, Func<T, T> pCreate, int pPreCreate = 0)
		{
			_collections.Add(pName, new PoolCollection<T>(pPrefab, pSetup, pReset, pCreate, pPreCreate));
		}

		public PoolCollection<T> GetPoolCollection<T>(string pName)
		{
			return (PoolCollection<T>)_collections[pName];
		}

		public void RemovePoolCollection<T>(string pName)
		{
			_collections.Remove(pName);
		}

		public T GetOrCreate<T>(string pName)
		{
			return GetPoolCollection<T>(pName).GetOrCreate();
		}

		public void Return<T>(T pObject, string pName)
		{
			GetPoolCollection<T>(pName).Return(pObject);
		}
	}

	public class PoolCollection<T>
	{
		public readonly List<T> Free = new List<T>();
		public readonly List<T> InUse = new List<T>();

		T _prefab;
		Action<T, PoolCollection<T>> _setup;
		Action<T> _reset;
		Func<T, T> _create;

		public PoolCollection(T pPrefab, Action<T, PoolCollection<T>> pSetup, Action<T> pReset, Func<T, T> pCreate, int pPreCreate)
		{
			_prefab = pPrefab;
			_setup = pSetup;
			_reset = pReset;
			_create = pCreate;
			for (int i = 0; i < pPreCreate; i++)
			{
				T obj = _create(_prefab);
				_reset(obj);
				Free.Add(obj);
			}
		}

		/// <summary>
		/// Takes the last free object, or builds one when none is free.
		/// </summary>
		public T GetOrCreate()
		{
			T obj;
			if (Free.Count > 0)
			{
				obj = Free[Free.Count - 1];
				Free.RemoveAt(Free.Count - 1);
			}
			else
			{
				obj = _create(_prefab);
			}
			InUse.Add(obj);
			_setup(obj, this);
			return obj;
		}

		/// <summary>
		/// Only an object in use is taken back, so returning one twice resets it once.
		/// </summary>
		public void Return(T pObject)
		{
			if (InUse.Remove(pObject))
			{
				_reset(pObject);
				Free.Add(pObject);
			}
		}
	}
}
