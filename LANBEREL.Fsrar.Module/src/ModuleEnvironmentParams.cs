namespace LANBEREL.Fsrar.Module
{
   /// <summary>
   /// Values are assigned explicitly, so the number of an existing member must stay the same when
   /// new members are added.
   /// </summary>
   public enum ModuleEnvironmentParams
    {
        /// <summary>
        /// Организация, для которой строятся отчеты.
        /// </summary>
        ReportingCompany = 0,
    }
}
