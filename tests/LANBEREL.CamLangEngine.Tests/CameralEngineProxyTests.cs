/*
 * Runs scripts of the desk check language through CameralEngineProxy.RunScript against a small
 * environment and checks the results each run yields. Декларация, Раздел1 and СтрокаРаздела2 form
 * a declaration tree whose InCameralCheckName attributes give the names scripts use. Declaration
 * carries that tree with its name, period, year and correction, and Environment answers the
 * engine's lookups of declarations and parameters. With and Sample build the usual NO_TEST
 * environment, Holds wraps one condition in a main function, and Error takes the last result of a
 * failing run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_KNTMSZ_1_107_00_05_02_01;
using LANBEREL.CameralCheckModel.Enums;
using LANBEREL.CamLangEngineProxy;
using Xunit;

namespace LANBEREL.CamLangEngine.Tests
{
    [InCameralCheckName("Файл")]
    public class Декларация
    {
        [InCameralCheckName("Раздел1")]
        public Раздел1 Раздел1 { get; set; }

        [InCameralCheckName("Раздел2")]
        public List<СтрокаРаздела2> Раздел2 { get; set; }
    }

    public class Раздел1
    {
        [InCameralCheckName("Строка010")]
        public string Строка010 { get; set; }

        [InCameralCheckName("Строка020")]
        public string Строка020 { get; set; }

        [InCameralCheckName("Строка030")]
        public string Строка030 { get; set; }
    }

    public class СтрокаРаздела2
    {
        [InCameralCheckName("Сумма")]
        public string Сумма { get; set; }
    }

    class Declaration : IDeclarationInfo
    {
        public string Name { get; set; }
        public string Period { get; set; }
        public string Year { get; set; }
        public string CorrectionNumber { get; set; }
        public object DeserializedRepresentation { get; set; }
    }

    class Environment : IEnviroment
    {
        public readonly List<IDeclarationInfo> Declarations = new List<IDeclarationInfo>();
        public readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();

        /// <summary>
        /// Gives the first matching declaration or null, which scripts see as an absent document.
        /// </summary>
        public IDeclarationInfo GetDeclaration(Func<IDeclarationInfo, bool> predicate)
        {
            return Declarations.FirstOrDefault(predicate);
        }

        public IEnumerable<IDeclarationInfo> GetDeclarations(Func<IDeclarationInfo, bool> predicate)
        {
            return Declarations.Where(predicate);
        }

        /// <summary>
        /// Unknown names give null rather than an exception, which Существует(Параметр("ИНН"))
        /// relies on.
        /// </summary>
        public object GetParameter(string name)
        {
            object value;
            return Parameters.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// Set by the script function УстановитьТекстДиалогаВыбора, as the inner functions test
        /// shows.
        /// </summary>
        public string SelectDocDialogText { get; set; }
    }

    public class CameralEngineProxyTests
    {
        /// <summary>
        /// Builds an environment holding the declaration as NO_TEST for year 2017, with period and
        /// correction defaulting to "21" and "0"; DocumentByPeriod_TakesTheGivenCorrection selects
        /// by these values.
        /// </summary>
        static Environment With(Декларация declaration, string period = "21", string correction = "0")
        {
            var env = new Environment();
            env.Declarations.Add(new Declaration { Name = "NO_TEST", Period = period, Year = "2017", CorrectionNumber = correction, DeserializedRepresentation = declaration });
            return env;
        }

        /// <summary>
        /// Раздел2's two amounts, 40 and 60, sum to 100, the figure the loop test expects.
        /// </summary>
        static Декларация Sample()
        {
            return new Декларация
            {
                Раздел1 = new Раздел1 { Строка010 = "300", Строка020 = "100", Строка030 = "250" },
                Раздел2 = new List<СтрокаРаздела2> { new СтрокаРаздела2 { Сумма = "40" }, new СтрокаРаздела2 { Сумма = "60" } }
            };
        }

        /// <summary>
        /// A null environment means a fresh Sample one, so tests that only compute values need not
        /// build one.
        /// </summary>
        static List<ICameralCheckResult> Run(string script, IEnviroment env = null)
        {
            return CameralEngineProxy.RunScript(script, env ?? With(Sample())).ToList();
        }

        /// <summary>
        /// The one result of a script whose main function only records Результат(условие, ...).
        /// </summary>
        static ICameralCheckResult Holds(string condition, string declarations = "", IEnviroment env = null)
        {
            // Count is appended so scripts may call Количество, and Single fails the test if the
            // run yields anything but the one result.
            return Run("Логическое Главная() { " + declarations + " Результат(" + condition + ", \"1\", \"\"); }" + Count, env).Single();
        }

        static string Error(string script, ControlCheckStatus status = ControlCheckStatus.InterpretationError)
        {
            // Last is taken because a failing run may first record the results of checks that
            // passed, and the error comes after them.
            var result = Run(script).Last();
            Assert.Equal(status, result.CheckStatus);
            return result.ResultDescription;
        }

        [Fact]
        public void RunScript_GivesTheResultOfEachRatio_OverADeclarationsValues()
        {
            // The script reaches these amounts as Раздел1.Строка030 and onward, so the names
            // scripts use differ from this class's own member path.
            var declaration = new NO_KNTMSZ_1_107_00_05_02_01();
            declaration.Документ.КНТМСЗ.СумНалПУ = new ФайлДокументКНТМСЗСумНалПУ
            {
                НалПУ = "1500", НалПУТов = "1000", НалПУПродПер = "300", НалПУРезулРаб = "200", НалПУДогТовКр = "0", СтоимНеНал = "700"
            };
            var env = new Environment();
            env.Declarations.Add(new Declaration { Name = "NO_KNTMSZ_1_107_00_05_02_01", Period = "34", Year = "2017", CorrectionNumber = "0", DeserializedRepresentation = declaration });

            const string script = @"
// Р1: строка 030 = сумме строк 031-035; строка 040 не больше трети строки 030
Логическое Главная()
{
    Контроль11();
    Контроль12();
    Возврат Истина;
}

Логическое Контроль11()
{
    Объект д = Документ(""NO_KNTMSZ_1_107_00_05_02_01"");
    Целое с030 = д.Раздел1.Строка030;
    Целое сумма = д.Раздел1.Строка031;
    сумма = Сложить(сумма, д);
    Результат(с030 = сумма, ""1.1"", ""строка 030 <> сумме строк 031-035"");
}

Целое Сложить(Целое сумма, Объект д)
{
    Целое с032 = д.Раздел1.Строка032;
    Целое с033 = д.Раздел1.Строка033;
    Целое с034 = д.Раздел1.Строка034;
    Целое с035 = д.Раздел1.Строка035;
    Возврат сумма + с032 + с033 + с034 + с035;
}

Логическое Контроль12()
{
    Дробь с030 = Документ(""NO_KNTMSZ_1_107_00_05_02_01"").Раздел1.Строка030;
    Дробь с040 = Документ(""NO_KNTMSZ_1_107_00_05_02_01"").Раздел1.Строка040;
    Результат(с040 <= с030 / 3, ""1.2"", СоединитьСтроки(""строка 040 больше трети строки 030: "", Строка(с040), "" > "", Строка(с030 / 3)));
}";
            var results = Run(script, env);

            // Check 1.1 passes because the parts 1000, 300, 200 and 0 add up to the total 1500.
            // Check 1.2 fails because 700 exceeds 1500 / 3 = 500, and its message joins those two
            // figures.
            Assert.Equal(new[] { "1.1", "1.2" }, results.Select(r => r.CheckNumber).ToArray());
            Assert.Equal(new[] { ControlCheckStatus.Success, ControlCheckStatus.Error }, results.Select(r => r.CheckStatus).ToArray());
            Assert.Equal("строка 040 больше трети строки 030: 700 > 500", results[1].ResultDescription);
        }

        [Fact]
        public void SyntaxError_GivesOneParsingErrorWithItsPlace()
        {
            var message = Error("Логическое Главная()\n{\n    Целое x = ;\n}", ControlCheckStatus.ParsingError);

            Assert.StartsWith("Синтаксическая ошибка в строке 3, столбце 15", message);
        }

        [Fact]
        public void MissingValue_StopsTheRun_AfterTheResultsBefore()
        {
            var declaration = Sample();
            // With Раздел1 null, reading Строка010 through it has no value to give.
            declaration.Раздел1 = null;
            var results = Run(@"Логическое Главная() { Первый(); Дробь с = Документ(""NO_TEST"").Раздел1.Строка010; Возврат Истина; }
                                Логическое Первый() { Результат(Истина, ""1"", """"); }", With(declaration));

            // The result of Первый is kept, and the failure then adds one interpretation error
            // that ends the run.
            Assert.Equal(new[] { ControlCheckStatus.Success, ControlCheckStatus.InterpretationError }, results.Select(r => r.CheckStatus).ToArray());
            Assert.Contains("нет значения NO_TEST.Раздел1.Строка010", results[1].ResultDescription);
        }

        [Fact]
        public void Exists_TellsAbsentDocumentsElementsAndValues()
        {
            var declaration = Sample();
            declaration.Раздел1 = null;
            var env = With(declaration);

            // Существует is true for the present document and for Раздел2. It is false for the
            // null Раздел1, an unknown document name, an unassigned string and a parameter that
            // Environment lacks.
            Assert.Equal(ControlCheckStatus.Success, Holds("есть = Истина И нет = Ложь",
                "Объект д = Документ(\"NO_TEST\"); Строка с;" +
                "Логическое есть = Существует(Документ(\"NO_TEST\")) И Существует(д.Раздел2);" +
                "Логическое нет = Существует(Документ(\"NO_TEST\").Раздел1) Или Существует(Документ(\"NO_OTHER\")) " +
                "Или Существует(с) Или Существует(Параметр(\"ИНН\"));", env).CheckStatus);
        }

        [Fact]
        public void InnerFunctions_JoinStrings_GiveSymbols_AndSetTheDialogText()
        {
            var env = With(Sample());

            Assert.Equal(ControlCheckStatus.Success, Holds(
                "СоединитьСтроки(\"А\", СимволПоКоду(\"42\"), \"В\") = \"АBВ\" И УстановитьТекстДиалогаВыбора(\"Выберите\") = \"Выберите\"", "", env).CheckStatus);
            // The dialog text reaches the environment itself, not just the script's value.
            Assert.Equal("Выберите", env.SelectDocDialogText);
        }

        [Fact]
        public void InnerFunction_WithAWrongArgument_StopsTheRun()
        {
            // Passing the integer 1 to СоединитьСтроки stops the run with an interpretation error,
            // which is Error's default status.
            Assert.Equal("Ошибка вызова функции 'СоединитьСтроки'. Каждый аргумент функции должен быть строкой.",
                Error("Логическое Главная() { Строка с = СоединитьСтроки(\"a\", 1); }"));
        }

        [Theory]
        [InlineData("0.1 + 0.2 = 0.3 И 7 / 2 = 3.5 И 2 * (3 - 5) = -4 И -с = -2.5", true)]
        [InlineData("\"Б\" > \"А\" И Истина <> Ложь", true)]
        [InlineData("1 > 2 Или 2 > 3", false)]
        public void Relations_AndArithmetic(string condition, bool holds)
        {
            // A false condition gives Error status rather than failing the run, and с = 2.5 makes
            // -с equal -2.5. The first case shows that 0.1 + 0.2 compares equal to 0.3 and that 7
            // / 2 gives 3.5, not an integer.
            Assert.Equal(holds ? ControlCheckStatus.Success : ControlCheckStatus.Error, Holds(condition, "Дробь с = 2.5;").CheckStatus);
        }

        [Fact]
        public void Loop_SumsTheRowsOfACollection_AndConsCollectsThem()
        {
            // The loop runs over the Сумма of each Раздел2 row, adding 40 and 60 to give 100.
            // Meanwhile :: puts each value at the front of the list, leaving two items for
            // Количество.
            Assert.Equal(ControlCheckStatus.Success, Holds("сумма = 100 И Количество(все) = 2",
                "Объект д = Документ(\"NO_TEST\"); Дробь сумма = 0; Дробь[] все = [];" +
                "Для Каждого (Дробь с Из д.Раздел2.Сумма) { сумма = сумма + с; все = с :: все; }").CheckStatus);
        }

        [Fact]
        public void DocumentByPeriod_TakesTheGivenCorrection()
        {
            var env = With(Sample());
            var corrected = Sample();
            corrected.Раздел1.Строка010 = "350";
            // A second NO_TEST for the same period and year, with correction 1 and Строка010 set
            // to 350.
            env.Declarations.Add(new Declaration { Name = "NO_TEST", Period = "21", Year = "2017", CorrectionNumber = "1", DeserializedRepresentation = corrected });

            // The four-argument call selects correction 1 of period 21 and reads 350. The
            // three-argument call asks for period 31, which no declaration has, so Существует
            // gives Ложь.
            Assert.Equal(ControlCheckStatus.Success, Holds("с = 350 И другой = Ложь",
                "Объект д = ДокументЗаПериод(\"NO_TEST\", 1, 21, 2017); Целое с = д.Раздел1.Строка010;" +
                "Логическое другой = Существует(ДокументЗаПериод(\"NO_TEST\", 31, 2017));", env).CheckStatus);
        }

        [Theory]
        [InlineData("Целое x = \"abc\";", "Переменная 'x': Значение имеет тип отличный от объявленного. Невозможно приведение к целочисленному типу.")]
        [InlineData("Дробь x = 1 / 0;", "Деление на ноль")]
        [InlineData("x = 1;", "Переменная 'x' не объявлена")]
        [InlineData("Нет();", "Функция 'Нет' не объявлена")]
        [InlineData("Главная();", "Функция 'Главная' вызвана из самой себя: рекурсия не поддерживается")]
        [InlineData("Количество(1, 2);", "Функция 'Количество' принимает аргументов: 1, передано: 2")]
        [InlineData("Логическое б = \"1\" = 1;", "Нельзя сравнивать значения типов <Строка> и <Целое число>")]
        [InlineData("Дробь с = Документ(\"NO_TEST\").Раздел1.Строка999;", "У элемента 'Раздел1' нет элемента 'Строка999'")]
        public void Errors_StopTheRun(string statement, string message)
        {
            // Each statement runs before the one Результат, so an error ends the run with its
            // message as the last result; Count is appended so that Количество exists for the
            // argument count case.
            Assert.Equal(message, Error("Логическое Главная() { " + statement + " Результат(Истина, \"1\", \"\"); }" + Count));
        }

        /// <summary>
        /// Counts a list's elements one by one; Holds and Errors_StopTheRun append it to their
        /// scripts.
        /// </summary>
        const string Count = " Целое Количество(Дробь[] все) { Целое н = 0; Для Каждого (Дробь x Из все) { н = н + 1; } Возврат н; }";
    }
}
