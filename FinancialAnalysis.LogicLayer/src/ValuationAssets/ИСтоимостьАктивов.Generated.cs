namespace FinancialAnalysis.LogicLayer.ValuationAssets {
  
  
  /// <summary>
  /// There are no comments for FinancialAnalysis.LogicLayer.ValuationAssets.ИСтоимостьАктивов in the schema.
  /// </summary>
  public interface ИСтоимостьАктивов {

    /// <summary>
    /// There are no comments for Год in the schema.
    /// </summary>
    int Год {
      // All figures are read-only non-nullable doubles, so missing data cannot surface as null and
      // always comes back as a number.
      get;
    }
    
    /// <summary>
    /// There are no comments for СЧА in the schema.
    /// </summary>
    double СЧА {
      get;
    }
    
    /// <summary>
    /// There are no comments for Строка1310 in the schema.
    /// </summary>
    double Строка1310 {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПЧА in the schema.
    /// </summary>
    double ПЧА {
      get;
    }
  }
}
