/*
 * Adapts a signature for display by copying signer details out of a dictionary of subject fields
 * into read-only properties. The keys read are the usual distinguished-name attributes plus INN
 * and OGRN. Only IsCorrect is read live from the signature.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF.Common;
using System.Collections.Generic;

namespace LANBEREL.Edo.Module.Views
{
	internal class SignInfoAdapter : PropertyChangedObject, ISignInfoAdapter
	{
		private readonly ISignature _sign;

		public SignInfoAdapter(ISignature sign, IDictionary<string,string> properties)
		{
			_sign = sign;
			// A null dictionary leaves every signer property null.
			if (properties != null)
			{
				string c = properties.GetValueAs<string>("C");
				// An address is built only when C is present. S and L are then appended with comma
				// separators, so C=a, L=b gives "a, b". Without C, S and L are ignored.
				if (!string.IsNullOrEmpty(c))
				{
					SignerAddress = c;

					string s = properties.GetValueAs<string>("S");
					if (!string.IsNullOrEmpty(s))
					{
						SignerAddress += ", " + s;
					}
					string l = properties.GetValueAs<string>("L");
					if (!string.IsNullOrEmpty(l))
					{
						SignerAddress += ", " + l;
					}
				}
				SignerCompany = properties.GetValueAs<string>("O");
				SignerDivision = properties.GetValueAs<string>("OU");
				SignerEmail = properties.GetValueAs<string>("E");
				SignerInn = properties.GetValueAs<string>("ИНН");
				SignerName = properties.GetValueAs<string>("CN");
				SignerOgrn = properties.GetValueAs<string>("ОГРН");
				SignerPosition = properties.GetValueAs<string>("T");
			}
		}

		public ISignature AdaptedItem => _sign;
		public string SignerAddress { get; private set; }
		public string SignerCompany { get; private set; }
		public string SignerDivision { get; private set; }
		public string SignerEmail { get; private set; }
		public string SignerInn { get; private set; }
		public string SignerName { get; private set; }
		public string SignerOgrn { get; private set; }
		public string SignerPosition { get; private set; }
		/// <summary>
		/// A null IsCorrect on the signature counts as not correct.
		/// </summary>
		public bool IsCorrect => _sign.IsCorrect ?? false;
		/// <summary>
		/// Refresh re-announces only IsCorrect, because the other properties are fixed at
		/// construction.
		/// </summary>
		public void Refresh() => RaisePropertyChanged(() => IsCorrect);
	}
}
