namespace Autodesk.InfoCenter
{
	/// <summary>
	/// Represents the state of an InfoButton.
	/// </summary>
	public enum ButtonState
	{
		/// <summary>default display state</summary>
		Normal			=	0,
		
		/// <summary>mouse is hovering over the button</summary>
		MouseHover		=	1,
		
		/// <summary>mouse is hovering over the button and the button is pressed</summary>
		MousePushed		=	2,
		
		/// <summary>button is hidden</summary>
		Hide			=	3,
		
		/// <summary>disabled button</summary>
		Disabled		=	4,
		
		///<summary>Displaying container object</summary>
		PanelDisplay	=	5,
	}
}
