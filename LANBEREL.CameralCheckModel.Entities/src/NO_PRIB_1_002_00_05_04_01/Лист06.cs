using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;
using System.Xml;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_04_01
{
    /// <summary>
    /// 06. Расчет налоговой базы негосударственного пенсионного фонда
    /// </summary>
    public class Лист06
    {
        /// <summary>
        /// The source of every row. It is assigned once in the constructor and only read
        /// afterwards. Each getter dereferences it directly, so it must be non-null before any row
        /// is read.
        /// </summary>
        ФайлДокументПрибыльДохРасНалБазаНПФ _baseNpf;

        /// <summary>
        /// Stores the reference without copying or validating it. A null argument is accepted here
        /// and fails only later, with a NullReferenceException, the first time a row getter touches
        /// one of its members.
        /// </summary>
        public Лист06(ФайлДокументПрибыльДохРасНалБазаНПФ baseNpf)
        {
            _baseNpf = baseNpf;
        }

        /// <summary>
        /// Строка010
        /// </summary>
        [InCameralCheckName("Строка010")]
        public int Строка010
        {
            get {
                // The row comes out as 0 on failure because int.TryParse writes 0 to its out
                // argument whenever it returns false.
                var value = 0; 
                // The lambda given to With selects ДоходНПФВс from the ДоходНПФ child, and
                // TryParse reads it with the integer number style of the current culture. For
                // example, "1500" gives 1500 and " -200 " gives -200. But "12.5", "1 500" and
                // "3000000000" (above int.MaxValue, 2147483647) all give 0, as does a null string.
                // The boolean result is discarded, so a failed parse can't be told apart from a
                // real zero.
                int.TryParse(_baseNpf.ДоходНПФ.With(d=>d.ДоходНПФВс), out value);    
                return value;
            }
        }
        
        /// <summary>
        /// Строка020
        /// </summary>
        [InCameralCheckName("Строка020")]
        public int Строка020
        {
            get {
                var value = 0; 
                // Same parse pattern as Строка010, applied to a different field of the same
                // ДоходНПФ child. Every integer row below follows it and differs only in which
                // text it selects.
                int.TryParse(_baseNpf.ДоходНПФ.With(d=>d.РеалЦБРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка030
        /// </summary>
        [InCameralCheckName("Строка030")]
        public int Строка030
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ДоходНПФ.With(d=>d.ОтклВырЦБРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка040
        /// </summary>
        [InCameralCheckName("Строка040")]
        public int Строка040
        {
            get {
                var value = 0; 
                // Paired with Строка050 below in the same way Строка020 pairs with Строка030: a
                // РеалЦБ field followed by its matching ОтклВырЦБ field, here for the НеРын
                // variant.
                int.TryParse(_baseNpf.ДоходНПФ.With(d=>d.РеалЦБНеРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка050
        /// </summary>
        [InCameralCheckName("Строка050")]
        public int Строка050
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ДоходНПФ.With(d=>d.ОтклВырЦБНеРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка060
        /// </summary>
        [InCameralCheckName("Строка060")]
        public int Строка060
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ДоходНПФ.With(d=>d.ПроцГосЦБ), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка070
        /// </summary>
        [InCameralCheckName("Строка070")]
        public int Строка070
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ДоходНПФ.With(d=>d.ПроцЦБЭм2007), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка080
        /// </summary>
        [InCameralCheckName("Строка080")]
        public int Строка080
        {
            get {
                var value = 0; 
                // Rows read only the fields named in their lambda. A field of ДоходНПФ that no row
                // selects is never surfaced by this class.
                int.TryParse(_baseNpf.ДоходНПФ.With(d=>d.ДолУчДрОрг), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка090
        /// </summary>
        [InCameralCheckName("Строка090")]
        public int Строка090
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ДоходНПФ.With(d=>d.ПроцГосЦБУдНА), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка100
        /// </summary>
        [InCameralCheckName("Строка100")]
        public int Строка100
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ДоходНПФ.With(d=>d.ПроцМунЦБ2007НА), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка110
        /// </summary>
        [InCameralCheckName("Строка110")]
        public int Строка110
        {
            get {
                var value = 0; 
                // Last row taken from ДоходНПФ. The eleven rows 010 through 110 all read that one
                // child.
                int.TryParse(_baseNpf.ДоходНПФ.With(d=>d.ДрИнвВлож), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка120
        /// </summary>
        [InCameralCheckName("Строка120")]
        public int Строка120
        {
            get {
                var value = 0;
                // Unlike its neighbours, this row reads СумПенсРез straight from the wrapped
                // object with no child selection. It falls to 0 only for null, non-integer or
                // out-of-range text.
                int.TryParse(_baseNpf.СумПенсРез, out value);  
                return value;
            }
        }

        /// <summary>
        /// Строка130
        /// </summary>
        [InCameralCheckName("Строка130")]
        public int Строка130
        {
            get {
                var value = 0; 
                // Rows 130 to 180 switch to the ДоходНПФСтРеф child. Its field names ПроцГосЦБ,
                // ПроцЦБЭм2007 and ДрИнвВлож repeat those read from ДоходНПФ above, so when
                // editing these getters check that the lambda's parent object matches the row
                // group.
                int.TryParse(_baseNpf.ДоходНПФСтРеф.With(d=>d.ДоходНПФСтРефВс), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка140
        /// </summary>
        [InCameralCheckName("Строка140")]
        public int Строка140
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ДоходНПФСтРеф.With(d=>d.ЦБРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка150
        /// </summary>
        [InCameralCheckName("Строка150")]
        public int Строка150
        {
            get {
                var value = 0; 
                // Reads ЦБНеРын, the counterpart of ЦБРын in Строка140. The ДоходНПФСтРеф child
                // has no deviation fields like ОтклВырЦБ, so these two rows sit side by side.
                int.TryParse(_baseNpf.ДоходНПФСтРеф.With(d=>d.ЦБНеРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка160
        /// </summary>
        [InCameralCheckName("Строка160")]
        public int Строка160
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ДоходНПФСтРеф.With(d=>d.ПроцГосЦБ), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка170
        /// </summary>
        [InCameralCheckName("Строка170")]
        public int Строка170
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ДоходНПФСтРеф.With(d=>d.ПроцЦБЭм2007), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка180
        /// </summary>
        [InCameralCheckName("Строка180")]
        public int Строка180
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ДоходНПФСтРеф.With(d=>d.ДрИнвВлож), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка190
        /// </summary>
        [InCameralCheckName("Строка190")]
        public int Строка190
        {
            get {
                var value = 0; 
                // Rows 190 to 220 read the Расход child, starting with its total field РасходВс.
                int.TryParse(_baseNpf.Расход.With(d=>d.РасходВс), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка200
        /// </summary>
        [InCameralCheckName("Строка200")]
        public int Строка200
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.Расход.With(d=>d.ВлЦБРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка201
        /// </summary>
        [InCameralCheckName("Строка201")]
        public int Строка201
        {
            get {
                var value = 0; 
                // Строка201 and, further down, Строка211 break the step-of-ten row numbering. Each
                // reads the СумОткл field that matches the row just before it: ВлЦБРын pairs with
                // СумОтклЦБРын here, and ВлЦБНеРын with СумОтклЦБНеРын.
                int.TryParse(_baseNpf.Расход.With(d=>d.СумОтклЦБРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка210
        /// </summary>
        [InCameralCheckName("Строка210")]
        public int Строка210
        {
            get {
                var value = 0; 
                // Same shape as Строка200 but for the НеРын field. Its deviation row follows as
                // Строка211.
                int.TryParse(_baseNpf.Расход.With(d=>d.ВлЦБНеРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка211
        /// </summary>
        [InCameralCheckName("Строка211")]
        public int Строка211
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.Расход.With(d=>d.СумОтклЦБНеРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка220
        /// </summary>
        [InCameralCheckName("Строка220")]
        public int Строка220
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.Расход.With(d=>d.ДрИнвВлож), out value);    
                return value;
            }
        }
        
        /// <summary>
        /// Строка230
        /// </summary>
        [InCameralCheckName("Строка230")]
        public double Строка230
        {
            get {
                return XmlConvert.ToDouble(_baseNpf.ПроцДохРазмРез ?? "0");
            }
        }

        /// <summary>
        /// Строка240
        /// </summary>
        [InCameralCheckName("Строка240")]
        public int Строка240
        {
            get {
                var value = 0; 
                // Rows 240 to 320, nine in all, read the ОтчРазмРезУстав child, beginning with its
                // total field ОтчРазмРезУставВс.
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d=>d.ОтчРазмРезУставВс), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка250
        /// </summary>
        [InCameralCheckName("Строка250")]
        public int Строка250
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d=>d.ЦБРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка260
        /// </summary>
        [InCameralCheckName("Строка260")]
        public int Строка260
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d=>d.ЦБНеРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка270
        /// </summary>
        [InCameralCheckName("Строка270")]
        public int Строка270
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d=>d.ПроцЦБ), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка280
        /// </summary>
        [InCameralCheckName("Строка280")]
        public int Строка280
        {
            get {
                var value = 0; 
                // ПроцЦБЭм2007 appears under this child too. Only the parent object chosen before
                // With tells this row apart from Строка170 and Строка070.
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d=>d.ПроцЦБЭм2007), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка290
        /// </summary>
        [InCameralCheckName("Строка290")]
        public int Строка290
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d=>d.ДолУчДрОрг), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка300
        /// </summary>
        [InCameralCheckName("Строка300")]
        public int Строка300
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d=>d.ПроцЦБУдНА), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка310
        /// </summary>
        [InCameralCheckName("Строка310")]
        public int Строка310
        {
            get {
                var value = 0; 
                // Строка300 and this row read the УдНА variants of the two fields read by
                // Строка270 and Строка280.
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d=>d.ПроцЦБЭм2007УдНА), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка320
        /// </summary>
        [InCameralCheckName("Строка320")]
        public int Строка320
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d=>d.ДрИнвВлож), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка330
        /// </summary>
        [InCameralCheckName("Строка330")]
        public int Строка330
        {
            get {
                var value = 0; 
                // Rows 330 to 400 read the ПрибУб child. The СумИскл fields read by 340, 360 and
                // 400 each come right after the field whose name they extend.
                int.TryParse(_baseNpf.ПрибУб.With(d=>d.ПрибЦБРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка340
        /// </summary>
        [InCameralCheckName("Строка340")]
        public int Строка340
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ПрибУб.With(d=>d.СумИсклПрибЦБРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка350
        /// </summary>
        [InCameralCheckName("Строка350")]
        public int Строка350
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ПрибУб.With(d=>d.ПрибЦБНеРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка360
        /// </summary>
        [InCameralCheckName("Строка360")]
        public int Строка360
        {
            get {
                var value = 0; 
                // Paired with Строка350 the same way Строка340 pairs with Строка330, but for the
                // НеРын fields.
                int.TryParse(_baseNpf.ПрибУб.With(d=>d.СумИсклПрибЦБНеРын), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка370
        /// </summary>
        [InCameralCheckName("Строка370")]
        public int Строка370
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ПрибУб.With(d=>d.ДохПроцЦБ), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка380
        /// </summary>
        [InCameralCheckName("Строка380")]
        public int Строка380
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ПрибУб.With(d=>d.ДохПроцЭм2007), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка390
        /// </summary>
        [InCameralCheckName("Строка390")]
        public int Строка390
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ПрибУб.With(d=>d.ДрИнвВлож), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка400
        /// </summary>
        [InCameralCheckName("Строка400")]
        public int Строка400
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ПрибУб.With(d=>d.СумИсклДрИнвВлож), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка410
        /// </summary>
        [InCameralCheckName("Строка410")]
        public int Строка410
        {
            get {
                var value = 0; 
                // Rows 410–440, 450–480 and 490–520 form three identical blocks of four. Each
                // reads НалБаза, СумУбПред, СумУбПриз and СумНеучУбыт, in that order, from a
                // different child: ВлЦБОргРын, ВлЦБОргНеРын and ДрИнвВлож.
                int.TryParse(_baseNpf.ВлЦБОргРын.With(d => d.НалБаза), out value);
                return value;
            }
        }

        /// <summary>
        /// Строка420
        /// </summary>
        [InCameralCheckName("Строка420")]
        public int Строка420
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ВлЦБОргРын.With(d => d.СумУбПред), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка430
        /// </summary>
        [InCameralCheckName("Строка430")]
        public int Строка430
        {
            get {
                var value = 0; 
                // Third field of the ВлЦБОргРын block. The matching rows in the other two blocks
                // are Строка470 and Строка510.
                int.TryParse(_baseNpf.ВлЦБОргРын.With(d => d.СумУбПриз), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка440
        /// </summary>
        [InCameralCheckName("Строка440")]
        public int Строка440
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ВлЦБОргРын.With(d => d.СумНеучУбыт), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка450
        /// </summary>
        [InCameralCheckName("Строка450")]
        public int Строка450
        {
            get {
                var value = 0; 
                // Second block of four: same field sequence as Строка410–440, now read from
                // ВлЦБОргНеРын.
                int.TryParse(_baseNpf.ВлЦБОргНеРын.With(d => d.НалБаза), out value);
                return value;
            }
        }

        /// <summary>
        /// Строка460
        /// </summary>
        [InCameralCheckName("Строка460")]
        public int Строка460
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ВлЦБОргНеРын.With(d => d.СумУбПред), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка470
        /// </summary>
        [InCameralCheckName("Строка470")]
        public int Строка470
        {
            get {
                var value = 0; 
                // Counterpart of Строка430 in the НеРын block. Only the parent object differs.
                int.TryParse(_baseNpf.ВлЦБОргНеРын.With(d => d.СумУбПриз), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка480
        /// </summary>
        [InCameralCheckName("Строка480")]
        public int Строка480
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ВлЦБОргНеРын.With(d => d.СумНеучУбыт), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка490
        /// </summary>
        [InCameralCheckName("Строка490")]
        public int Строка490
        {
            get {
                var value = 0; 
                // Here ДрИнвВлож is a child object of the wrapped document. In the earlier groups
                // it is instead a text field of ДоходНПФ, ДоходНПФСтРеф, Расход, ОтчРазмРезУстав
                // and ПрибУб.
                int.TryParse(_baseNpf.ДрИнвВлож.With(d => d.НалБаза), out value);
                return value;
            }
        }

        /// <summary>
        /// Строка500
        /// </summary>
        [InCameralCheckName("Строка500")]
        public int Строка500
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ДрИнвВлож.With(d => d.СумУбПред), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка510
        /// </summary>
        [InCameralCheckName("Строка510")]
        public int Строка510
        {
            get {
                var value = 0; 
                // Counterpart of Строка430 and Строка470 in the third block.
                int.TryParse(_baseNpf.ДрИнвВлож.With(d => d.СумУбПриз), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка520
        /// </summary>
        [InCameralCheckName("Строка520")]
        public int Строка520
        {
            get {
                var value = 0; 
                int.TryParse(_baseNpf.ДрИнвВлож.With(d => d.СумНеучУбыт), out value);    
                return value;
            }
        }

        /// <summary>
        /// Строка530
        /// </summary>
        [InCameralCheckName("Строка530")]
        public int Строка530
        {
            get {
                var value = 0;
                // The final row reads НалБаза directly from the wrapped object, not the same-named
                // field inside the three child blocks above. Like Строка120, it has no child
                // selection step.
                int.TryParse(_baseNpf.НалБаза, out value);  
                return value;
            }
        }
    }
}
