/*
 * Looks up car definitions by name in two arrays, Cars and SimpleCars, and resolves inheritance
 * through BaseCar. When a lookup finds an entry that names a base, it first resolves that base
 * recursively, so a chain collapses into one result. A merge then clones the resolved base and
 * copies only the weapon fields, plus the gadget fields for full cars, from the derived entry.
 * Merged results are new objects; the stored array entries are not modified.
 */
namespace GameLibrary
{
	using System.Linq;

	public class CarsData
	{
		public static CarsData Instance;

		public CarsDataInternal.CarData[] Cars;
		public CarsDataInternal.SimpleCarData[] SimpleCars;

		/// <summary>
		/// A null name returns the first car, and First throws if Cars is empty; a name with no
		/// match returns null. Example: entry B with BaseCar A yields a copy of A carrying B's
		/// Weapon, WeaponPositon, Gadget and GadgetPosition, while all other fields, including
		/// Name, come from A.
		/// </summary>
		public CarsDataInternal.CarData GetCarInfo(string name)
		{
			CarsDataInternal.CarData result;
			if (name != null)
			{
				result = Cars.FirstOrDefault(x => x.Name == name);
				if (result != null && !string.IsNullOrEmpty(result.BaseCar))
				{
					result = MergeCar(GetCarInfo(result.BaseCar), result);
				}
			}
			else
			{
				result = Cars.First();
			}
			
			return result;
		}

		/// <summary>
		/// Follows the same rules as GetCarInfo, but only Weapon and WeaponPositon are taken from
		/// the derived entry.
		/// </summary>
		public CarsDataInternal.SimpleCarData GetSimpleCarInfo(string name)
		{
			CarsDataInternal.SimpleCarData result;
			if (name != null)
			{
				result = SimpleCars.FirstOrDefault(x => x.Name == name);
				if (result != null && !string.IsNullOrEmpty(result.BaseCar))
				{
					result = MergeSimpleCar(GetSimpleCarInfo(result.BaseCar), result);
				}
			}
			else
			{
				result = SimpleCars.First();
			}

			return result;
		}

		private static CarsDataInternal.SimpleCarData MergeSimpleCar(CarsDataInternal.SimpleCarData baseCar, CarsDataInternal.SimpleCarData result)
		{
			var mergedCar = Clone(baseCar);
			mergedCar.Weapon = result.Weapon;
			mergedCar.WeaponPositon = result.WeaponPositon;

			return mergedCar;
		}

		/// <summary>
		/// Cloning first means the assignments below land on a new object rather than on the base
		/// entry held in Cars.
		/// </summary>
		private static CarsDataInternal.CarData MergeCar(CarsDataInternal.CarData baseCar, CarsDataInternal.CarData result)
		{
			var mergedCar = Clone(baseCar);
			mergedCar.Weapon = result.Weapon;
			mergedCar.WeaponPositon = result.WeaponPositon;
			mergedCar.Gadget = result.Gadget;
			mergedCar.GadgetPosition = result.GadgetPosition;

			return mergedCar;
		}

		private static CarsDataInternal.SimpleCarData Clone(CarsDataInternal.SimpleCarData c)
		{
			return new CarsDataInternal.SimpleCarData
			{
				Name = c.Name,
				BaseCar = c.BaseCar,
				SpritesPath = c.SpritesPath,
				BaseSpritePath = c.BaseSpritePath,
				Speed = c.Speed,
				Acceleration = c.Acceleration,
				Mass = c.Mass,
				Controllability = c.Controllability,
				MaxHealth = c.MaxHealth,
				Weapon = c.Weapon,
				WeaponPositon = c.WeaponPositon,
				Scale = c.Scale,
				Flying = c.Flying,
				CanMove = c.CanMove,
				CanLink = c.CanLink,
				GeometryScale = c.GeometryScale,
				UseCircleForGeometry = c.UseCircleForGeometry,
				Shield = c.Shield,
				EasyModeMaxHealthDelta = c.EasyModeMaxHealthDelta,
				EasyModeShieldDelta = c.EasyModeShieldDelta,
			};
		}

		/// <summary>
		/// Copies field by field; any CarData field not listed here keeps its default value in the
		/// copy.
		/// </summary>
		public static CarsDataInternal.CarData Clone(CarsDataInternal.CarData c)
		{
			return new CarsDataInternal.CarData
			{
				Name = c.Name,
				BaseCar = c.BaseCar,
				SpritesPath = c.SpritesPath,
				BaseSpritePath = c.BaseSpritePath,
				Speed = c.Speed,
				Acceleration = c.Acceleration,
				Mass = c.Mass,
				Controllability = c.Controllability,
				MaxHealth = c.MaxHealth,
				Weapon = c.Weapon,
				WeaponPositon = c.WeaponPositon,
				Scale = c.Scale,
				Flying = c.Flying,
				CanMove = c.CanMove,
				CanLink = c.CanLink,
				LeftWheelPosition = c.LeftWheelPosition,
				BodyElastic = c.BodyElastic,
				EngineSound = c.EngineSound,
				WheelsSoundPitch = c.WheelsSoundPitch,
				Gadget = c.Gadget,
				GadgetPosition = c.GadgetPosition,
				LoadWheelBodyColorViews = c.LoadWheelBodyColorViews,
				Shield = c.Shield,
				EasyModeMaxHealthDelta = c.EasyModeMaxHealthDelta,
				EasyModeShieldDelta = c.EasyModeShieldDelta,
			};
		}
	}
}
