namespace Autodesk.InfoCenter {
	/// <summary>
	/// Represents an element that can be placed on the InfoToolbar.
	/// </summary>
	public interface IInfoToolbarElement {
		/// <summary>
		/// Occurs when the user clicks on the element.
		/// </summary>
		event System.EventHandler<InfoToolbarItemClickedEventArgs> ItemClicked;

		/// <summary>
		/// Gets or sets a value indicating whether the panel display is currently active.
		/// </summary>
		bool PanelDisplayActive { get; set; }
	}
}
