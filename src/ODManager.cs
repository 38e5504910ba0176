namespace EasyRoads3D
{
	/// <summary>
	/// OBJ export options read by ERFileManager.saveRoadObject: combine every mesh under the object,
	/// or also the side objects.
	/// </summary>
	public class ODManager
	{
		public bool combine;
		public bool ExportSideObjects;
	}
}
