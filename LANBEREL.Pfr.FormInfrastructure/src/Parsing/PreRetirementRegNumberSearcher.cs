/*
 * Gets the insurer's registration number for pre-retirement documents from the file name alone,
 * trying the request naming pattern before the response pattern; Search throws
 * DocumentValidatorException when neither pattern accepts the name.
 */
namespace LANBEREL.Pfr.FormInfrastructure.Parsing
{
    using LANBEREL.Pfr.Repository;

    internal class PreRetirementRegNumberSearcher : IRegNumberSearcher
    {
        public PreRetirementRegNumberSearcher(string fileName)
        {
            this._fileName = fileName;
        }

        private readonly string _fileName;

        public string Search()
        {
            var preRetirementRequestFileName = new PreRetirementRequest_FileName(this._fileName);
            if (preRetirementRequestFileName.IsValid)
            {
                return preRetirementRequestFileName.RegistrationNumber;
            }

            // Reached only when the name is not a valid request name, so a name valid under both
            // patterns yields the request's number.
            var preRetirementResponseFileName = new PreRetirementResponse_FileName(this._fileName);

            if (preRetirementResponseFileName.IsValid)
            {
                return preRetirementResponseFileName.RegistrationNumber;
            }

            throw new DocumentValidatorException("Невозможно определить регистрационный номер страхователя.");
        }
    }
}
