/// <summary>
/// The current task, 1-based, and whether the basket of the last parking was still on board.
/// </summary>
public class TaskCounter {
	public static int currentTask = 1;
	public static bool GotBasket;
}
