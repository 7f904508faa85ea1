/*
 * The game's content as it runs: episodes with their checkpoints, vehicles with their upgrades and
 * freak items. Each concrete episode, vehicle and item is a subclass that fixes its own code or ID;
 * BellariaUtils builds the defaults from them and lays saved progress over them.
 */
using System.Collections.Generic;

namespace FreakData
{
    /// <summary>
    /// Base of every episode. The constructor is protected, so an episode exists only as one of the
    /// subclasses below, each of which fixes Code; every one gets CheckpointCount checkpoints.
    /// </summary>
    public class Episode
    {
        //Attributes
        /// <summary>
        /// How many checkpoints every episode is built with.
        /// </summary>
        const int CheckpointCount = 5;
        public Enums.Episode Code;
        /// <summary>
        /// The tests expect these to be indexed 0, 1, 2 and so on, each carrying this episode's
        /// Code. Saved checkpoints are laid over them by position, and any beyond this count are
        /// dropped.
        /// </summary>
        public List<CheckpointData> Checkpoints;
        /// <summary>
        /// A new BaseData sets this only on the first episode; on load, each episode with a saved
        /// entry at its position becomes available.
        /// </summary>
        public bool Available;
        /// <summary>
        /// GetCurrentEpisode picks the first episode without this flag, or the first episode when
        /// every one has it.
        /// </summary>
        public bool BossBeaten;
        public int EndlessScore;

        //Methods
        protected Episode(Enums.Episode code)
        {
            // Code is assigned before the checkpoints are built, and the same code is passed in so
            // each checkpoint records its episode.
            Code = code;
            Checkpoints = BellariaUtils.CreateBaseCheckpoints(code, CheckpointCount);
        }
    }

    /// <summary>
    /// Prologue has a code but is not among the seven default episodes, which the tests expect to
    /// run from Hillbilly through Pyroland.
    /// </summary>
    public class Prologue : Episode
    {
        public Prologue() : base(Enums.Episode.Prologue)
        {
        }
    }

    public class Hillbilly : Episode
    {
        public Hillbilly() : base(Enums.Episode.Hillbilly)
        {
        }
    }

    public class Ghetto : Episode
    {
        public Ghetto() : base(Enums.Episode.Ghetto)
        {
        }
    }

    public class Scifi : Episode
    {
        public Scifi() : base(Enums.Episode.Scifi)
        {
        }
    }

    public class Communism : Episode
    {
        public Communism() : base(Enums.Episode.Communism)
        {
        }
    }

    public class Escobar : Episode
    {
        public Escobar() : base(Enums.Episode.Escobar)
        {
        }
    }

    public class FreakCircus : Episode
    {
        public FreakCircus() : base(Enums.Episode.FreakCircus)
        {
        }
    }

    public class Pyroland : Episode
    {
        public Pyroland() : base(Enums.Episode.Pyroland)
        {
        }
    }

    public class Dragrace : Episode
    {
        public Dragrace() : base(Enums.Episode.Dragrace)
        {
        }
    }

    public class Winter : Episode
    {
        public Winter() : base(Enums.Episode.Winter)
        {
        }
    }

    public class Madbilly : Episode
    {
        public Madbilly() : base(Enums.Episode.Madbilly)
        {
        }
    }

    public class HolyDriver : Episode
    {
        public HolyDriver() : base(Enums.Episode.Holydriver)
        {
        }
    }

    /// <summary>
    /// Base of every vehicle. The code is private; only its position in Enums.Vehicle leaves
    /// through GetID, and that is the ID saved in SerializableVehicle and matched on load.
    /// </summary>
    public class Vehicle
    {
        //Attributes
        Enums.Vehicle code;
        /// <summary>
        /// A new BaseData buys only the first vehicle; only bought vehicles are saved, with the
        /// four upgrade counts below.
        /// </summary>
        public bool Bought;
        public int TopSpeedUpgrades;
        public int SpinUpgrades;
        public int TireUpgrades;
        public int SuspensionUpgrades;

        //Methods
        protected Vehicle(Enums.Vehicle code)
        {
            this.code = code;
        }

        /// <summary>
        /// The enum's position, so First gives 0 and Eleventh gives 10.
        /// </summary>
        public int GetID()
        {
            return (int)code;
        }
    }

    /// <summary>
    /// The default list holds six vehicles, IDs 0 to 5, from this one through DolanCar;
    /// CreateVehicle falls back to this class for a code it doesn't know.
    /// </summary>
    public class HillbillyCar : Vehicle
    {
        public HillbillyCar() : base(Enums.Vehicle.First)
        {
        }
    }

    public class GhettoCar : Vehicle
    {
        public GhettoCar() : base(Enums.Vehicle.Second)
        {
        }
    }

    public class ScifiCar : Vehicle
    {
        public ScifiCar() : base(Enums.Vehicle.Third)
        {
        }
    }

    public class TankCar : Vehicle
    {
        public TankCar() : base(Enums.Vehicle.Fourth)
        {
        }
    }

    public class EscobarCar : Vehicle
    {
        public EscobarCar() : base(Enums.Vehicle.Fifth)
        {
        }
    }

    public class DolanCar : Vehicle
    {
        public DolanCar() : base(Enums.Vehicle.Sixth)
        {
        }
    }

    public class FiretruckCar : Vehicle
    {
        public FiretruckCar() : base(Enums.Vehicle.Seventh)
        {
        }
    }

    public class DragsterCar : Vehicle
    {
        public DragsterCar() : base(Enums.Vehicle.Eighth)
        {
        }
    }

    public class SledCar : Vehicle
    {
        public SledCar() : base(Enums.Vehicle.Ninth)
        {
        }
    }

    public class MadbillyCar : Vehicle
    {
        public MadbillyCar() : base(Enums.Vehicle.Tenth)
        {
        }
    }

    public class PopemobileCar : Vehicle
    {
        public PopemobileCar() : base(Enums.Vehicle.Eleventh)
        {
        }
    }

    /// <summary>
    /// Base of every freak item, with an ID from 0 to 8 fixed by its subclass; in the default list
    /// an item's position equals its ID, so FreakItems[5] is the Magnet.
    /// </summary>
    public class FreakItem
    {
        //Attributes
        public int ID;
        /// <summary>
        /// Bought, Count and Enabled are what the save keeps, and an item is saved when it is
        /// bought or enabled.
        /// </summary>
        public bool Bought;
        public int Count;
        public bool Enabled;

        //Methods
        protected FreakItem(int id)
        {
            ID = id;
        }
    }

    public class Boost : FreakItem
    {
        public Boost() : base(0)
        {
        }
    }

    public class Helmet : FreakItem
    {
        public Helmet() : base(1)
        {
        }
    }

    public class UnlimitedHelmet : FreakItem
    {
        public UnlimitedHelmet() : base(2)
        {
        }
    }

    public class PowerGrip : FreakItem
    {
        public PowerGrip() : base(3)
        {
        }
    }

    public class GhostCar : FreakItem
    {
        public GhostCar() : base(4)
        {
        }
    }

    public class Magnet : FreakItem
    {
        public Magnet() : base(5)
        {
        }
    }

    public class Spring : FreakItem
    {
        public Spring() : base(6)
        {
        }
    }

    public class Ballon : FreakItem
    {
        public Ballon() : base(7)
        {
        }
    }

    public class ExtraTime : FreakItem
    {
        public ExtraTime() : base(8)
        {
        }
    }
}
