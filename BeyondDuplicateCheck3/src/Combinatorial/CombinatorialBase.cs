using System;
using System.Collections;

namespace Combinatorial
{
	/// <summary>
	/// Enumerates the k-element selections (class size k, m_nKlass) of a set of objects. The
	/// selections are built as index arrays: FirstIndeces gives 0..k-1, and NextIndeces the next
	/// combination in lexicographic order, or an empty array when there is none. Current holds the
	/// objects at the indices of the latest selection; it is the same array on every step.
	/// </summary>
	public abstract class CombinatorialBase : IEnumerator
	{
		protected Object [] m_arrayObjects;
		protected int m_nMaxIndex;
		protected int m_nKlass;
		protected int [] m_arrayIndeces;
		protected int [] m_arrayIndecesDummy;
		protected Object [] m_arrayCurrentObj;
		protected bool m_bInitialized;

		protected CombinatorialBase(Array arrayObjects, int nKlass)
		{
			ArrayList list = new ArrayList();
			foreach(Object obj in arrayObjects)
			{
				list.Add(obj);
			}
			Init(list, nKlass);
		}

		protected CombinatorialBase(IList listObjects, int nKlass)
		{
			Init(new ArrayList(listObjects), nKlass);
		}

		protected CombinatorialBase(IEnumerator enumeratorObjects, int nKlass)
		{
			ArrayList list = new ArrayList();
			while(enumeratorObjects.MoveNext())
			{
				list.Add(enumeratorObjects.Current);
			}
			Init(list, nKlass);
		}

		private void Init(ArrayList listObjects, int nKlass)
		{
			m_arrayObjects		= listObjects.ToArray();
			m_nMaxIndex			= m_arrayObjects.Length - 1;
			m_nKlass			= nKlass;
			m_arrayIndeces		= new int [m_nKlass < 0 ? 0 : m_nKlass];
			m_arrayIndecesDummy	= new int [m_arrayIndeces.Length];
			m_arrayCurrentObj	= new Object [m_arrayIndeces.Length];
			m_bInitialized		= false;
		}

		/// <summary>
		/// Starts again at 0..k-1. A class size of zero, or larger than the set, has no selection.
		/// </summary>
		protected int [] FirstIndeces(bool bReturnDublicate)
		{
			m_bInitialized = true;
			if(m_nKlass <= 0 || m_nKlass > m_nMaxIndex + 1)
			{
				return new int [0];
			}
			for(int n = 0; n < m_nKlass; n++)
			{
				m_arrayIndeces[n] = n;
			}
			return Result(bReturnDublicate);
		}

		/// <summary>
		/// Raises the rightmost index that can still grow and sets every index after it to follow
		/// on by one; for 2 of 4 that gives 01, 02, 03, 12, 13, 23.
		/// </summary>
		protected virtual int [] NextIndeces(bool bReturnDublicate)
		{
			if(!m_bInitialized)
			{
				return FirstIndeces(bReturnDublicate);
			}
			if(m_nKlass <= 0 || m_nKlass > m_nMaxIndex + 1)
			{
				return new int [0];
			}

			int nSetSize = m_nMaxIndex + 1;
			int i = m_nKlass - 1;
			while(i >= 0 && m_arrayIndeces[i] == nSetSize - m_nKlass + i)
			{
				i--;
			}
			if(i < 0)
			{
				//The last combination has been returned already.
				return new int [0];
			}

			m_arrayIndeces[i]++;
			for(int n = i + 1; n < m_nKlass; n++)
			{
				m_arrayIndeces[n] = m_arrayIndeces[n - 1] + 1;
			}
			return Result(bReturnDublicate);
		}

		private int [] Result(bool bReturnDublicate)
		{
			if(bReturnDublicate)
			{
				Array.Copy(m_arrayIndeces, m_arrayIndecesDummy, m_nKlass);
				return m_arrayIndecesDummy;
			}
			return m_arrayIndeces;
		}

		public bool MoveNext()
		{
			int [] arrayIndeces = NextIndeces(false);
			if(arrayIndeces.Length == 0)
			{
				return false;
			}
			for(int n = 0; n < arrayIndeces.Length; n++)
			{
				m_arrayCurrentObj[n] = m_arrayObjects[arrayIndeces[n]];
			}
			return true;
		}

		public Object Current
		{
			get
			{
				return m_arrayCurrentObj;
			}
		}

		public void Reset()
		{
			m_bInitialized = false;
		}
	}
}
