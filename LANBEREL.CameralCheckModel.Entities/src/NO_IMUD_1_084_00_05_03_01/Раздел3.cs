/*
 * Exposes one property calculation record as named check lines, with every getter recomputing its
 * value from the wrapped record on each read. The constructor stores the record, and each getter
 * reads its ДанРас or НалПер part. Integer strings become int through XmlConvert, "a/b" fractions
 * become doubles, and benefit codes are cut to their leading seven digits. Absent values mostly
 * become 0, but the share line uses 1 and the cadastral-number lines return a three-way flag. The
 * InCameralCheckName attribute links each property to its check-line name.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01
{
    public class Раздел3
    {
        /// <summary>
        /// Set only by the constructor and never reassigned; it must not be null, because every
        /// getter dereferences it.
        /// </summary>
        private ФайлДокументСумНалПУРасОб1 _rasOb1;
        
        public Раздел3(ФайлДокументСумНалПУРасОб1 rasOb1)
        {
            _rasOb1 = rasOb1;
        }

        [InCameralCheckName("Строка014р3")]
        public int Строка014р3
        {
            get
            {
                // Returns 0 when the building cadastral number is null or empty, 1 when it matches
                // the pattern, and -1 when it is present but malformed. For example,
                // "77:01:0001001:1234" has two, two and seven digits followed by a number, so it
                // gives 1; "77:01:123:5" gives -1.
                if (!_rasOb1.ДанРас.НомКадЗдан.IsNullEmpty())
                {
                    var regx = new Regex(@"^\d{2}:\d{2}:\d{6,7}:\d+$");
                    if (regx.Match(_rasOb1.ДанРас.НомКадЗдан).Success)
                    {
                        return 1;
                    }
                    return -1;
                }
                return 0;
            }
        }

        [InCameralCheckName("Строка015р3")]
        public int Строка015р3
        {
            get
            {
                // Uses the same pattern and three-way result as Строка014р3, applied to the
                // premises number, so a change to the pattern belongs in both places.
                if (!_rasOb1.ДанРас.НомКадПом.IsNullEmpty())
                {
                    var regx = new Regex(@"^\d{2}:\d{2}:\d{6,7}:\d+$");
                    if (regx.Match(_rasOb1.ДанРас.НомКадПом).Success)
                    {
                        return 1;
                    }
                    return -1;
                }
                return 0;
            }
        }

        [InCameralCheckName("Строка020р3")]
        public int Строка020р3
        {
            get
            {
                // The null check covers only СведСтКад itself; a missing attribute inside it is
                // read as "0". Text that is not an integer, such as "12.5", makes
                // XmlConvert.ToInt32 throw.
                if (_rasOb1.ДанРас.СведСтКад.IsNotNull())
                {
                    return XmlConvert.ToInt32(_rasOb1.ДанРас.СведСтКад.СтИмущК ?? "0");
                }
                return 0;
            }
        }

        [InCameralCheckName("Строка025р3")]
        public int Строка025р3
        {
            get
            {
                if (_rasOb1.ДанРас.СведСтКад.IsNotNull())
                {
                    return XmlConvert.ToInt32(_rasOb1.ДанРас.СведСтКад.СтИмущНеоблК ?? "0");
                }
                return 0;
            }
        }

        [InCameralCheckName("Строка030р3")]
        public int Строка030р3
        {
            get
            {
                if (_rasOb1.ДанРас.СведСтКад.IsNotNull())
                {
                    // Reads the same attribute as Строка020р3, so the two lines always return
                    // equal values, as Строка035р3 and Строка025р3 do.
                    return XmlConvert.ToInt32(_rasOb1.ДанРас.СведСтКад.СтИмущК ?? "0");
                }
                return 0;
            }
        }

        [InCameralCheckName("Строка035р3")]
        public int Строка035р3
        {
            get
            {
                if (_rasOb1.ДанРас.СведСтКад.IsNotNull())
                {
                    return XmlConvert.ToInt32(_rasOb1.ДанРас.СведСтКад.СтИмущНеоблК ?? "0");
                }
                return 0;
            }
        }

        [InCameralCheckName("Строка040р3")]
        public string Строка040р3
        {
            get
            {
                // Returns the raw code, or "0" when it is absent, so callers never receive null.
                return _rasOb1.ДанРас.КодНалЛьг ?? "0";
            }
        }

        [InCameralCheckName("Строка040р3Часть1")]
        public int Строка040р3Часть1
        {
            get
            {
                if (!_rasOb1.ДанРас.КодНалЛьг.IsNullEmpty())
                {
                    // For "2012000/1234", the first part is "2012000" and its first seven
                    // characters give 2012000. A first part shorter than seven characters yields
                    // 0.
                    string[] data = _rasOb1.ДанРас.КодНалЛьг.Split('/');
                    if (!data[0].IsNullEmpty() && data[0].Count() >= 7)
                    {
                        return XmlConvert.ToInt32(data[0].Substring(0, 7));
                    }
                }
                return 0;
            }
        }

        [InCameralCheckName("Строка040р3Часть2")]
        public int Строка040р3Часть2
        {
            get
            {
                if (!_rasOb1.ДанРас.КодНалЛьг.IsNullEmpty())
                {
                    string[] data = _rasOb1.ДанРас.КодНалЛьг.Split('/');
                    // Returns 1 only when non-empty text follows the first slash, so "2012000" and
                    // "2012000/" both give 0.
                    if (data.Count() > 1 && !data[1].IsNullEmpty())
                    {
                        return 1;
                    }
                }
                return 0;
            }
        }

        [InCameralCheckName("Строка050р3")]
        public double Строка050р3
        {
            get
            {
                // A missing share counts as the whole, 1. Otherwise the value must have the form
                // "a/b", because data[1] is read unconditionally; "1/4" gives 0.25.
                if (_rasOb1.ДанРас.ДолСт == null)
                {
                    return 1;
                }
                string[] data = (_rasOb1.ДанРас.ДолСт ?? "1").Split('/');
                double a = XmlConvert.ToDouble(data[0]);
                double b = XmlConvert.ToDouble(data[1]);
                return a / b;
            }
        }

        [InCameralCheckName("Строка060р3")]
        public int Строка060р3
        {
            get
            {
                // Treats an absent tax base as 0.
                return XmlConvert.ToInt32(_rasOb1.НалПер.НалБаза ?? "0");
            }
        }

        [InCameralCheckName("Строка070р3")]
        public string Строка070р3
        {
            get
            {
                return _rasOb1.ДанРас.КодЛгПНС ?? "0";
            }
        }

        [InCameralCheckName("Строка070р3Часть1")]
        public int Строка070р3Часть1
        {
            get
            {
                // Takes the first seven characters of the code as an integer; codes that are
                // missing or shorter than seven characters give 0.
                if (!_rasOb1.ДанРас.КодЛгПНС.IsNullEmpty() && _rasOb1.ДанРас.КодЛгПНС.Count() >= 7)
                {
                    var temp = _rasOb1.ДанРас.КодЛгПНС.Substring(0, 7);
                    if (!temp.IsNullEmpty())
                    {
                        return XmlConvert.ToInt32(temp);
                    }
                }
                return 0;
            }
        }

        [InCameralCheckName("Строка080р3")]
        public double Строка080р3
        {
            get
            {
                if (_rasOb1.ДанРас.НалСтав == null)
                {
                    return 0;                    
                }
                string rate = _rasOb1.ДанРас.НалСтав.Replace(',', '.');
                
                return XmlConvert.ToDouble(rate);
            }
        }

        [InCameralCheckName("Строка090р3")]
        public double Строка090р3
        {
            get
            {
                // Unlike the share line, a missing coefficient gives 0 rather than 1; "3/12" gives
                // 0.25.
                if (_rasOb1.ДанРас.КоэфК == null)
                {
                    return 0;
                }
                string[] data = (_rasOb1.ДанРас.КоэфК ?? "0").Split('/');
                double a = XmlConvert.ToDouble(data[0]);
                double b = XmlConvert.ToDouble(data[1]);
                return a / b;
            }
        }

        [InCameralCheckName("Строка100р3")]
        public int Строка100р3
        {
            get
            {
                return XmlConvert.ToInt32(_rasOb1.НалПер.СумНалИсчисл ?? "0");
            }
        }

        [InCameralCheckName("Строка110р3")]
        public int Строка110р3
        {
            get
            {
                return XmlConvert.ToInt32(_rasOb1.НалПер.СумАвИсчисл ?? "0");
            }
        }

        [InCameralCheckName("Строка120р3")]
        public string Строка120р3
        {
            get
            {
                return _rasOb1.НалПер.КодЛгУмен ?? "0";
            }
        }

        [InCameralCheckName("Строка120р3Часть1")]
        public int Строка120р3Часть1
        {
            get
            {
                // Applies the same seven-character rule as Строка070р3Часть1, here to КодЛгУмен.
                if (!_rasOb1.НалПер.КодЛгУмен.IsNullEmpty() && _rasOb1.НалПер.КодЛгУмен.Count() >= 7)
                {
                    var temp = _rasOb1.НалПер.КодЛгУмен.Substring(0, 7);
                    if (!temp.IsNullEmpty())
                    {
                        return XmlConvert.ToInt32(temp);
                    }
                }
                return 0;
            }
        }

        [InCameralCheckName("Строка130р3")]
        public int Строка130р3
        {
            get
            {
                return XmlConvert.ToInt32(_rasOb1.НалПер.СумЛгУмен ?? "0");
            }
        }
    }
}
