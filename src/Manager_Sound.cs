/// <summary>
/// The sound setting, kept across scene loads.
/// </summary>
public class Manager_Sound {
	static Manager_Sound instance;
	public bool mute;

	public static Manager_Sound GetInstance() {
		if (instance == null) {
			instance = new Manager_Sound();
		}
		return instance;
	}
}
