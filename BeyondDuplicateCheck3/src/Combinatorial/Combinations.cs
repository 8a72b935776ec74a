using System;
using System.Collections;

namespace Combinatorial
{
	public class Combinations : CombinatorialBase
	{
		public Combinations(Array arrayObjects, int nKlass) 
			: base(arrayObjects, nKlass)
		{

		}  
		
		public Combinations(IList listObjects, int nKlass)
			: base(listObjects, nKlass)
		{

		} 
		
		public Combinations(IEnumerator enumeratorObjects, int nKlass)
			: base(enumeratorObjects, nKlass)
		{

		}         
	}

	public class Permutations : CombinatorialBase
	{
		public Permutations(Array arrayObjects) 
			: base(arrayObjects, arrayObjects.Length)
		{
		}  
		
		public Permutations(IList listObjects)
			: base(listObjects, listObjects.Count)
		{
		} 
		
		public Permutations(IEnumerator enumeratorObjects)
			: base(enumeratorObjects, 1)
		{
			// The item count is only known after the base has read the enumerator, so it starts at
			// 1 and the arrays are resized here.
			m_nKlass				  = m_nMaxIndex + 1;
			m_arrayIndeces			  = new int [m_nKlass];
			m_arrayIndecesDummy		  = new int [m_nKlass];		
			m_arrayCurrentObj		  = new Object [m_nKlass];
		} 

	  	/// <summary>
	  	/// Steps the indices to the next lexicographic permutation, e.g. 0 2 1 gives 1 0 2. It
	  	/// returns an empty array once the indices are fully descending.
	  	/// </summary>
	  	protected override int [] NextIndeces(bool bReturnDublicate)
		{
			if(!m_bInitialized)
			{
				return FirstIndeces(false);
			}

			int nMax = m_arrayIndeces.Length-1;		  
			int i = m_nKlass;

			// Find largest index i such that A[i] < A[i + 1]. 
			//The sequence is sorted in reverse here, as sooner as it has been returned to it's original state;
			for(int n = nMax-1; n >=0; n--)
			{
				if(m_arrayIndeces[n] < m_arrayIndeces[n + 1])
				{
					i = n;
					break;
				}			
			}

			// Find largest index j such that j > i and A[j] > A[i]. 
			int j = nMax;
			for(j = nMax;j > i; j--)
			{
				if(m_arrayIndeces[j] > m_arrayIndeces[i])
				{
					break;
				}			
			}

			// i keeps its sentinel value only when no ascending pair exists, which means the last
			// permutation has already been returned.
			if(i == m_nKlass)
			{
                //Enumerator has already been in it's original state. There is no further combinations;
				return new int [0];
			}

			// Swap A[i] with A[j]. 
			int nDummy = m_arrayIndeces[i];
			m_arrayIndeces[i] = m_arrayIndeces[j];
			m_arrayIndeces[j] = nDummy;
		
			// Reverse A[i + 1] .. A[nMax]. The resulting will be an alphabetical sequence.
			for(int n1 = i + 1, n2 = nMax; n1 < n2; n1++, n2--)
			{
				nDummy = m_arrayIndeces[n1];
				m_arrayIndeces[n1] = m_arrayIndeces[n2];
				m_arrayIndeces[n2] = nDummy;
			}
			
			// A copy lets the caller keep or change the result without disturbing the state the
			// next call starts from.
			if(bReturnDublicate)
			{
				Array.Copy(m_arrayIndeces, m_arrayIndecesDummy, m_nKlass);
				return m_arrayIndecesDummy;
			}
			else
			{
				return m_arrayIndeces;
			}
		}
	}
}
