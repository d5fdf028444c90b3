using System;

/// <summary>
/// One AttributeDef per E.Attribs member, indexed by the attribute.
/// </summary>
public class AttributeData
{
    public AttributeDef[] attributeData = new AttributeDef[Enum.GetValues(typeof(E.Attribs)).Length];

    public AttributeData()
    {
        for (int i = 0; i < attributeData.Length; i++)
        {
            attributeData[i] = new AttributeDef((E.Attribs)i);
        }

        // Chances and bonuses are kept as fractions and shown as percentages.
        E.Attribs[] percents = new E.Attribs[] { E.Attribs.Defense, E.Attribs.PlayerXPRate, E.Attribs.PetXP, E.Attribs.ItemDupeChance,
            E.Attribs.SwordBonusDamage, E.Attribs.StaffBonusDamage, E.Attribs.FireDamage, E.Attribs.CopySpellChance, E.Attribs.CritChance,
            E.Attribs.CritDamage, E.Attribs.VsBosses, E.Attribs.LowHPBonusDmg, E.Attribs.ChargeSize };
        for (int i = 0; i < percents.Length; i++)
        {
            attributeData[(int)percents[i]].displayValueModifier = 100f;
        }

        // Attack rate and charge time are delays: less is better.
        attributeData[(int)E.Attribs.AtkRate].isLowerBetter = true;
        attributeData[(int)E.Attribs.ChargeTime].isLowerBetter = true;
    }
}
