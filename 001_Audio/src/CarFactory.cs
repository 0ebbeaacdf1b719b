/// <summary>
/// Makes the records of a car.
/// </summary>
public static class CarFactory
{
	/// <summary>
	/// A fresh record for the car: nothing owned, unlocked or driven yet.
	/// </summary>
	public static CarInfo_DAO CreateNewCarInfo(CarID carID)
	{
		CarInfo_DAO carInfo = new CarInfo_DAO();
		carInfo.carID = carID;
		return carInfo;
	}
}
