/*
 * Contract with two read-write flags, ViewMode and CreateMode.
 */
namespace LANBEREL.WpfFormEngine.ExecutionForms {
	public interface IFormViewMode {

		bool ViewMode { get; set; }
		
		bool CreateMode { get; set; }
	}
}
