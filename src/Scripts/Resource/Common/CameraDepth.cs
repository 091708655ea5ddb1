namespace com.bribevex.Common
{
	/// <summary>
	/// NGUI 中的相机成员都是相对于同级子节点的编号
	/// Unity
	/// Sorting Layer >> Order in Layer >> Z
	///
	/// Depth
	/// V1: 
	/// x1~9   场景
	/// x10~19 普通UI
	/// 20+    Highlight，最高优先级，无视场景与普通UI，在某些时候后置对话出现时拉出的镜头，
	///        包含场景和UI的Depth一起处理
	/// panel中的depth
	/// V2
	/// 暂时不更改，直接使用UI3D渲染整层UI
	/// 20+		Highlight，最高优先级，无视场景与普通UI，在某些时候后置对话出现时拉出的镜头，
	/// 		包含场景和UI的Depth一起处理，主要是UI的部分
	/// 21      二级Highlight，在20+的基础上拉高同一个相机中的UI渲染
	/// 22		三级Highlight，目前用于KillCar封面的拉框效果
	/// 10~19   3DUI层级
	/// 0 ~ 9   3DScene层级
	/// -1,10   Camera专用
	/// </summary>
	public enum CameraDepth
	{
		#region 3D 与 2D 穿插渲染模式

		/// <summary>
		/// Scene at -1 is below every UI depth, so Unity renders the scene camera first.
		/// </summary>
		Scene			= -1,
		/// <summary>
		/// UI2D 10 and UI3D 11 sit above the scene and below every highlight depth.
		/// </summary>
		UI2D 			= 10,
		UI3D 			= 11,
		/// <summary>
		/// Highlight depths run 20 to 22, and each step draws over the one below.
		/// </summary>
		SceneHighlight	= 20,
		UI2DHighlight 	= 21,
		UI3DHighlight 	= 22,

		#endregion
	}
}
