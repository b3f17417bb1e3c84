using System.Collections.Generic;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;

namespace LANBEREL.Infrastructure.LogicLayer.Entities
{
	/// <summary>
	/// Two elements are equal when both key and label match, so Distinct or a HashSet drops such
	/// duplicates.
	/// </summary>
	public class SonoDictionaryElementCompare : IEqualityComparer<SonoDictionaryElement>
	{
		public bool Equals(SonoDictionaryElement x, SonoDictionaryElement y)
		{
			//Check whether the compared objects reference the same data.
			if (ReferenceEquals(x, y))
				return true;

			//Check whether any of the compared objects is null.
			if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
				return false;

			// x.key is dereferenced directly; a null label equals only another null label.
			return x.key.Equals(y.key) && object.Equals(x.label, y.label);
		}

		public int GetHashCode(SonoDictionaryElement obj)
		{
			int hashLabel = obj.label == null ? 0 : obj.label.GetHashCode();
			// Uses the same two members as Equals, with a null label hashing as 0, so equal
			// elements hash alike.
			int hashKey = obj.key.GetHashCode();

			//Calculate the hash code for the object.
			return hashLabel ^ hashKey;
		}
	}
}
