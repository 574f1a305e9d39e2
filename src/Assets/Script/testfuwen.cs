/// <summary>
/// Data holder for a number, a description, a colour string and a byte array.
/// </summary>
public class testfuwen {
	public int number { get; set; }
	public string des { get; set; }
	public string color { get; set; }
	public byte[] sprite { get; set; }
}
