/*
 * Reads a product license serial from the registry and decodes it into a 16-byte bit field. It
 * checks the field against a truncated SHA-1 of itself before judging expiry and product. The MSI
 * product code for the running assembly's file version comes from MSIProductCodeAttribute entries
 * on Product enum fields, matched by version prefix. Static wrappers over msi.dll let callers open
 * the installer's serial-entry dialog and ask whether a product is installed.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace LANBEREL.Infrastructure.LogicLayer.License {
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class MSIProductCodeAttribute : Attribute {
		public string Version { get; private set; }
		string _msiProductCode = string.Empty;

		#region .ctor
		public MSIProductCodeAttribute(string msiProductCode, string version) {
			_msiProductCode = msiProductCode;
			Version = version;
		}
		#endregion

		public static string MSIProductCode(Product product) {
			var version = License.GetVersion();
			var fieldInfo = typeof(Product).GetField(Enum.GetName(typeof(Product), product));
			MSIProductCodeAttribute msiProductCodeAttribute = null;

			foreach (var attr in (MSIProductCodeAttribute[])fieldInfo.GetCustomAttributes(typeof(MSIProductCodeAttribute), false))
			{
				if(version.StartsWith(attr.Version)) {
					msiProductCodeAttribute = attr;
					break;
				}
			}
			return msiProductCodeAttribute != null ? msiProductCodeAttribute._msiProductCode : null;
		}
	}
	public class License {
		[DllImport("msi.dll")]
		internal static extern int MsiCollectUserInfo(string szProduct);
		[DllImport("msi.dll")]
		internal static extern int MsiQueryProductState(string szProduct);
		[DllImport("msi.dll")]
		internal static extern int MsiSetInternalUI(int dwUILevel, ref IntPtr phWnd);

		public Product Product;
		public LicenseType LicenseType;
		public byte Quantity;
		public DateTime ExpireDate;

		public string MSIProductCode;
		/// <summary>
		/// Вход в диалог ввода кода
		/// </summary>
		/// <param name="hWnd">Если код регистрации не введён, эта программа введёт MessageBox</param>
		public static void EnterSerialNumber(string msiProductCode, IntPtr hWnd) {
			// Sets the installer's internal UI level for the dialog, then restores the previous
			// level that the first call returned, so the change does not outlast this method.
			var oldUIMode = MsiSetInternalUI(5, ref hWnd);
			MsiCollectUserInfo(msiProductCode);
			MsiSetInternalUI(oldUIMode, ref hWnd);
		}

		/// <summary>
		/// Проверка установлена ли программа
		/// </summary>
		public static bool IsProductInstalled(string msiProductCode) {
			// Any state above 2 counts as installed; lower and negative states do not.
			return MsiQueryProductState(msiProductCode) > 2;
		}

		public LicenseState LoadAndVerifyLicense(Product product) {
			MSIProductCode = MSIProductCodeAttribute.MSIProductCode(product);
			// Searches four registry locations in order, machine-wide before per-user for each key
			// path. It stops at the first that has a value named after the product's numeric
			// value. A value that is not a string is treated as no license.
			var licenseKey = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\LorviTec\Licenses", ((int)product).ToString(), null);
			if(licenseKey == null)
				licenseKey = Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\LorviTec\Licenses", ((int)product).ToString(), null);
			if(licenseKey == null)
				licenseKey = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\LormeRix\Licenses", ((int)product).ToString(), null);
			if(licenseKey == null)
				licenseKey = Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\LormeRix\Licenses", ((int)product).ToString(), null);

			var licenseString = string.Empty;
			if(null != licenseKey && typeof(string) == licenseKey.GetType())
				licenseString = (string)licenseKey;

			return ParseAndVerifyLicense(licenseString, product);
		}

		public LicenseState ParseAndVerifyLicense(string serial, Product product) {
			// Both an empty serial and this one specific serial count as no license.
			if(string.IsNullOrEmpty(serial) || "B9KFAJNDAHWBF4A6V8JW2XN8C" == serial) {
				return LicenseState.NoLicense;
			}

			var licenseKey = new byte[16];
			// Each character gives 5 bits, so 25 characters (after dashes are removed) fill 125 of
			// the 128 bits. A longer serial would index past the buffer and throw.
			Decode5Bit(serial, licenseKey);

			// Fields are read at fixed bit offsets, lowest bit first. The product is 5 bits at bit
			// 15, a technical version 4 bits at 23, the license type 3 bits at 29 and the quantity
			// 8 bits at 36, followed by the expiry day, month and year.
			Product = (Product)GetBits(licenseKey, 15, 5);
			var techVersion = GetBits(licenseKey, 23, 4);

			LicenseType = (LicenseType)GetBits(licenseKey, 29, 3);
			Quantity = GetBits(licenseKey, 36, 8);
			var expireDay = GetBits(licenseKey, 47, 5);
			var expireMonth = GetBits(licenseKey, 54, 4);
			var expireYear = GetBits(licenseKey, 61, 3);

			ExpireDate = DateTime.MinValue;
			// When all three expiry fields are zero, ExpireDate stays MinValue, meaning no expiry.
			// Year values 4–7 and 0–3 are offsets from two different base years. An out-of-range
			// day or month makes the DateTime constructor throw.
			if(expireDay + expireMonth + expireYear > 0) {
				if(expireYear > 3) {
					ExpireDate = new DateTime(expireYear + 2013, expireMonth, expireDay);
				} else {
					ExpireDate = new DateTime(expireYear + 2021, expireMonth, expireDay);
				}
			}

			// Bytes 8 to 14 (bits 64–119) hold the stored checksum. They are copied out and then
			// zeroed, so the hash covers the rest of the key, byte 15 included, with that field
			// cleared.
			var checkSum1 = new byte[7];
			for(int i = 0; i < 7; i++) {
				checkSum1[i] = GetBits(licenseKey, 64 + i * 8, 8);
			}

			for(int i = 0; i < 7; i++) {
				licenseKey[8 + i] = 0;
			}

			var sha1 = new SHA1CryptoServiceProvider();
			sha1.Initialize();
			var checkSum2 = sha1.ComputeHash(licenseKey);

			// Only the first 7 bytes of the 20-byte SHA-1 digest are compared.
			for(int i = 0; i < 7; i++) {
				if(checkSum1[i] != checkSum2[i]) {
					return LicenseState.BadLicense;
				}
			}
			// Expiry is checked only after the checksum, so a key that fails the checksum reports
			// BadLicense even if its date has passed. The public fields keep the decoded values
			// whatever state is returned.
			if(DateTime.MinValue != ExpireDate && DateTime.Now > ExpireDate) {
				return LicenseState.ExpiredLicense;
			}
			// Product.NoProductCheck accepts a valid key for any product. Otherwise the decoded
			// product must equal the requested one.
			return Product.NoProductCheck == product || Product == product ? LicenseState.ActiveLicense : LicenseState.BadLicense;
		}

		static string _version = string.Empty;
		/// <summary>
		/// Caches the assembly's file version after the first call. An assembly with no
		/// AssemblyFileVersionAttribute yields "Unknown", which is cached too.
		/// </summary>
		public static string GetVersion() {
			lock (_version) {
				if(_version != string.Empty) return _version;
				foreach (var attribute in typeof(License).Assembly.GetCustomAttributes(false)) {
					var attr = attribute as AssemblyFileVersionAttribute;
					if(null != attr) return _version = attr.Version;
				}
				return _version = "Unknown";
			}
		}


		/// <summary>
		/// Maps each character to its index in a 32-symbol alphabet and writes its 5 bits, lowest
		/// first, starting at bit s*5, clearing each bit before setting it. For example, the second
		/// character's bits go to bits 5–9, spanning bytes 0 and 1. A character not in the alphabet
		/// gives IndexOf -1, which becomes 255 and sets all five bits.
		/// </summary>
		static void Decode5Bit(string serial, byte[] data) {
			serial = serial.Replace("-", "");
			var alphabet = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
			for(int s = 0; s < serial.Length; s++) {
				var c5Bit = (byte)alphabet.IndexOf(serial[s]);
				for(int i = 0; i < 5; i++) {
					data[(s * 5 + i) / 8] &= (byte)(~(1 << ((s * 5 + i) % 8)));
					data[(s * 5 + i) / 8] |= (byte)(((c5Bit >> i) & 1) << ((s * 5 + i) % 8));
				}
			}
		}

		/// <summary>
		/// Reads n bits starting at bit i, lowest first, which reverses Decode5Bit's packing. For
		/// i=15 and n=5 it reads bit 7 of byte 1 and bits 0–3 of byte 2. More than 8 bits would not
		/// fit the byte result, so it throws.
		/// </summary>
		static byte GetBits(byte[] data, int i, int n) {
			if(n > 8)
				throw new ArgumentException("Слишком много бит для копирования.");
			byte r = 0;
			for(int k = 0; k < n; k++) {
				r += (byte)(((data[(i + k) / 8] >> ((i + k) % 8)) & 1) << k);
			}
			return r;
		}
	}
}
