using UnityEngine;

/// <summary>
/// The dialog that picks a showroom car to replace: its ReplaceCarItem slots are the showroom's
/// stalls. Dismissing it answers with no car.
/// </summary>
public class DialogSelectShowroomCar : MonoBehaviour
{
	public delegate void DialogSelectShowroomCarResponseDelegate(DialogResponse response, CarDefinition car);

	private static DialogSelectShowroomCar ins;

	public GameObject dialog;

	private CarDefinition selected;

	private void Awake()
	{
		DialogSelectShowroomCar.ins = this;
	}

	public static void Show(DialogSelectShowroomCar.DialogSelectShowroomCarResponseDelegate callback)
	{
		DialogSelectShowroomCar.ins.selected = null;
		DialogManager.Show(DialogSelectShowroomCar.ins.dialog, delegate
		{
			CarDefinition car = DialogSelectShowroomCar.ins.selected;
			callback((car == null) ? DialogResponse.CANCEL : DialogResponse.OK, car);
		});
	}

	public static void CarSelected(CarDefinition car)
	{
		DialogSelectShowroomCar.ins.selected = car;
		DialogManager.DismissDialog();
	}
}
