namespace LANBEREL.Repository.Delegates
{
  /// <summary>
  /// Делагат отображения подробностей выбранного объекта
  /// </summary>
  /// <param name="detailsRegionName">Имя региона, где размещается детальная информация</param>
  /// <param name="checkRegionName">Имя региона, для проверки</param>
  public delegate void ReportShowDetailsDelegate(string detailsRegionName, string checkRegionName);
}
