using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The player's pets: level and XP per pet (level 0: not owned), each charm's status (1: on), the
/// equipped pet (-1: none) and the pet orbs upgrades cost.
/// </summary>
public class PetInfo
{
    public List<int> petLevels = new List<int>();
    public List<int> petXP = new List<int>();
    public List<int> petCharms = new List<int>();
    public int CurPet = -1;
    public int petOrbs;

    [XmlIgnore]
    public int PetOrbs
    {
        get { return petOrbs; }
        set { petOrbs = value; }
    }

    /// <summary>
    /// Adds a zero entry for each pet and charm the lists do not have yet.
    /// </summary>
    public void Init()
    {
        while (petLevels.Count < Game.Data.pets.petData.Length)
            petLevels.Add(0);
        while (petXP.Count < petLevels.Count)
            petXP.Add(0);
        while (petCharms.Count < Game.Data.petCharms.petCharmData.Length)
            petCharms.Add(0);
    }
}
