/*
 * Reads the registration number from an SIoVMR file name and returns it with two dashes inserted;
 * throws DocumentValidatorException when the name does not parse.
 */
namespace LANBEREL.Pfr.FormInfrastructure.Parsing
{
    using LANBEREL.Pfr.Repository;

    internal class SIoVMRRegNumberSearcher : IRegNumberSearcher
    {
        public SIoVMRRegNumberSearcher(string fileName)
        {
            this._fileName = fileName;
        }

        private readonly string _fileName;

        public string Search()
        {
            var fn = new SIoVMR_FileName(this._fileName);
            if (fn.IsValid)
            {
                // The second index counts the first dash, so "123456789012" becomes
                // "123-456-789012", and fewer than six characters makes Insert throw.
                return fn.RegistrationNumber.Insert(3, "-")
                                            .Insert(7, "-");
            }

            throw new DocumentValidatorException("Невозможно определить регистрационный номер страхователя.");
        }
    }
}
