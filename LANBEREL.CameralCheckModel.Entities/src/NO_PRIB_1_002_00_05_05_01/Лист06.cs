using System.Xml;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01
{
    public class Лист06
    {
        /// <summary>
        /// This is the only state in the class, and every getter reads through it. Being readonly,
        /// it cannot be replaced after construction, but the object it refers to can still change
        /// between reads, and each read then parses the current strings again.
        /// </summary>
        private readonly ФайлДокументПрибыльДохРасНалБазаНПФ _baseNpf;

        /// <summary>
        /// The argument is stored as given, with no check. Every getter dereferences it on each
        /// read, so a null argument surfaces only when a property is first read, as a
        /// NullReferenceException, not here.
        /// </summary>
        public Лист06(ФайлДокументПрибыльДохРасНалБазаНПФ baseNpf)
        {
            _baseNpf = baseNpf;
        }

        /// <summary>
        /// Each property in the class carries this attribute, with a string equal to the property's
        /// own name. A new or renamed line should keep the two in step.
        /// </summary>
        [InCameralCheckName("Строка010")]
        public int Строка010
        {
            get
            {
                // The initial 0 is never what is returned: TryParse always assigns its out
                // parameter and writes 0 itself when parsing fails, so removing this value would
                // not change any result.
                var val = 0;
                // With and a selector pick the field from the ДоходНПФ part, and the resulting
                // string is parsed with integer style in the current culture. Examples: "1500"
                // gives 1500 and " -20 " gives -20 (surrounding spaces and a leading sign are
                // allowed). "1500.00" gives 0, "1 500" gives 0, and "3000000000" gives 0 because
                // it exceeds int.MaxValue (2147483647). Null also gives 0.
                int.TryParse(_baseNpf.ДоходНПФ.With(d=>d.ДоходНПФВс), out val);
                // The boolean from TryParse is discarded, so a missing or unparsable value and a
                // real "0" both read as 0, and callers cannot tell them apart.
                return val;
            }
        }

        [InCameralCheckName("Строка020")]
        public int Строка020
        {
            get
            {
                var val = 0;
                // Строка020 through Строка110 repeat the Строка010 pattern unchanged, each
                // selecting a different field of the same ДоходНПФ part, so the parsing rules
                // described above apply to all of them.
                int.TryParse(_baseNpf.ДоходНПФ.With(d => d.РеалЦБРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка030")]
        public int Строка030
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДоходНПФ.With(d => d.ОтклВырЦБРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка040")]
        public int Строка040
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДоходНПФ.With(d => d.РеалЦБНеРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка050")]
        public int Строка050
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДоходНПФ.With(d => d.ОтклВырЦБНеРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка060")]
        public int Строка060
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДоходНПФ.With(d => d.ПроцГосЦБ), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка070")]
        public int Строка070
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДоходНПФ.With(d => d.ПроцЦБЭм2007), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка080")]
        public int Строка080
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДоходНПФ.With(d => d.ДолУчДрОрг), out val);
                return val;
            }
        }
        
        [InCameralCheckName("Строка090")]
        public int Строка090
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДоходНПФ.With(d => d.ПроцГосЦБУдНА), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка100")]
        public int Строка100
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДоходНПФ.With(d => d.ПроцМунЦБ2007НА), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка110")]
        public int Строка110
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДоходНПФ.With(d => d.ДрИнвВлож), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка120")]
        public int Строка120
        {
            get
            {
                var val = 0;
                // Unlike its neighbours, Строка120 parses a string held directly on the wrapped
                // object, with no With step. A null СумПенсРез still yields 0 through TryParse.
                int.TryParse(_baseNpf.СумПенсРез, out val);
                return val;
            }
        }

        [InCameralCheckName("Строка130")]
        public int Строка130
        {
            get
            {
                var val = 0;
                // Строка130 through Строка180 read from the ДоходНПФСтРеф part instead. Several
                // selector names, ПроцГосЦБ, ПроцЦБЭм2007 and ДрИнвВлож, also appear in the
                // ДоходНПФ group, but they are fields of a different part, so for example
                // Строка060 and Строка160 can hold different values.
                int.TryParse(_baseNpf.ДоходНПФСтРеф.With(d => d.ДоходНПФСтРефВс), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка140")]
        public int Строка140
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДоходНПФСтРеф.With(d => d.ЦБРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка150")]
        public int Строка150
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДоходНПФСтРеф.With(d => d.ЦБНеРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка160")]
        public int Строка160
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДоходНПФСтРеф.With(d => d.ПроцГосЦБ), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка170")]
        public int Строка170
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДоходНПФСтРеф.With(d => d.ПроцЦБЭм2007), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка180")]
        public int Строка180
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДоходНПФСтРеф.With(d => d.ДрИнвВлож), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка190")]
        public int Строка190
        {
            get
            {
                var val = 0;
                // Строка190 through Строка220 read from the Расход part. The set includes
                // Строка201 and Строка211 between the tens, so line numbers in this class do not
                // follow a fixed step of ten.
                int.TryParse(_baseNpf.Расход.With(d=>d.РасходВс), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка200")]
        public int Строка200
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.Расход.With(d=>d.ВлЦБРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка201")]
        public int Строка201
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.Расход.With(d => d.СумОтклЦБРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка210")]
        public int Строка210
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.Расход.With(d => d.ВлЦБНеРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка211")]
        public int Строка211
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.Расход.With(d => d.СумОтклЦБНеРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка220")]
        public int Строка220
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.Расход.With(d => d.ДрИнвВлож), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка230")]
        public double Строка230
        {
            get { return XmlConvert.ToDouble(_baseNpf.ПроцДохРазмРез ?? "0"); }
        }

        [InCameralCheckName("Строка240")]
        public int Строка240
        {
            get
            {
                var val = 0;
                // Строка240 through Строка320 read from the ОтчРазмРезУстав part. Each selected
                // string is parsed independently, so there is no sum or consistency check between
                // the first line of the group and the others.
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d => d.ОтчРазмРезУставВс), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка250")]
        public int Строка250
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d => d.ЦБРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка260")]
        public int Строка260
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d => d.ЦБНеРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка270")]
        public int Строка270
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d => d.ПроцЦБ), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка280")]
        public int Строка280
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d => d.ПроцЦБЭм2007), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка290")]
        public int Строка290
        {
            get
            {
                var val = 0;
                // ДолУчДрОрг is also selected from ДоходНПФ for Строка080. This line reads the
                // field of the same name on ОтчРазмРезУстав instead.
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d => d.ДолУчДрОрг), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка300")]
        public int Строка300
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d => d.ПроцЦБУдНА), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка310")]
        public int Строка310
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d => d.ПроцЦБЭм2007УдНА), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка320")]
        public int Строка320
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ОтчРазмРезУстав.With(d => d.ДрИнвВлож), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка330")]
        public int Строка330
        {
            get
            {
                var val = 0;
                // Строка330 through Строка400 read from the ПрибУб part. Their values are read as
                // stored, and no line here is computed from another.
                int.TryParse(_baseNpf.ПрибУб.With(d => d.ПрибЦБРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка340")]
        public int Строка340
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ПрибУб.With(d => d.СумИсклПрибЦБРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка350")]
        public int Строка350
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ПрибУб.With(d => d.ПрибЦБНеРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка360")]
        public int Строка360
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ПрибУб.With(d => d.СумИсклПрибЦБНеРын), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка370")]
        public int Строка370
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ПрибУб.With(d => d.ДохПроцЦБ), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка380")]
        public int Строка380
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ПрибУб.With(d => d.ДохПроцЭм2007), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка390")]
        public int Строка390
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ПрибУб.With(d => d.ДрИнвВлож), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка400")]
        public int Строка400
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ПрибУб.With(d => d.СумИсклДрИнвВлож), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка410")]
        public int Строка410
        {
            get
            {
                var val = 0;
                // Строка410 through Строка440, Строка450 through Строка480 and Строка490 through
                // Строка520 use the same four selectors, НалБаза, СумУбПред, СумУбПриз and
                // СумНеучУбыт, on three different parts. When a getter is copied between these
                // groups, the part before With is what must change, while the selector stays the
                // same.
                int.TryParse(_baseNpf.ВлЦБОргРын.With(d => d.НалБаза), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка420")]
        public int Строка420
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ВлЦБОргРын.With(d => d.СумУбПред), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка430")]
        public int Строка430
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ВлЦБОргРын.With(d => d.СумУбПриз), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка440")]
        public int Строка440
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ВлЦБОргРын.With(d => d.СумНеучУбыт), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка450")]
        public int Строка450
        {
            get
            {
                var val = 0;
                // This group reads the ВлЦБОргНеРын part with the same four field names as the
                // previous group.
                int.TryParse(_baseNpf.ВлЦБОргНеРын.With(d => d.НалБаза), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка460")]
        public int Строка460
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ВлЦБОргНеРын.With(d => d.СумУбПред), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка470")]
        public int Строка470
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ВлЦБОргНеРын.With(d => d.СумУбПриз), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка480")]
        public int Строка480
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ВлЦБОргНеРын.With(d => d.СумНеучУбыт), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка490")]
        public int Строка490
        {
            get
            {
                var val = 0;
                // This group reads ДрИнвВлож as a nested part of the wrapped object. That is
                // distinct from the ДрИнвВлож string fields selected inside other parts for
                // Строка110, Строка180, Строка220, Строка320 and Строка390.
                int.TryParse(_baseNpf.ДрИнвВлож.With(d => d.НалБаза), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка500")]
        public int Строка500
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДрИнвВлож.With(d => d.СумУбПред), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка510")]
        public int Строка510
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДрИнвВлож.With(d => d.СумУбПриз), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка520")]
        public int Строка520
        {
            get
            {
                var val = 0;
                int.TryParse(_baseNpf.ДрИнвВлож.With(d => d.СумНеучУбыт), out val);
                return val;
            }
        }

        [InCameralCheckName("Строка530")]
        public int Строка530
        {
            get
            {
                var val = 0;
                // Строка530 parses НалБаза held directly on the wrapped object. That field is
                // distinct from the НалБаза fields inside the three nested parts used by
                // Строка410, Строка450 and Строка490, and no line here is computed from them.
                int.TryParse(_baseNpf.НалБаза, out val);
                return val;
            }
        }
    }
}
