/// <summary>
/// The skills the player spends skill points on (PlayerDef.ownedSkills holds the points put into
/// each, by id): each point adds the next of values to the skill's attribute.
/// </summary>
public class SkillManager
{
    public SkillDef[] skillData = new SkillDef[]
    {
        Def(0, "Vitality", "Raises max HP.", E.Attribs.MaxHP, 10f),
        Def(1, "Wisdom", "Raises max mana.", E.Attribs.MaxMana, 5f),
        Def(2, "Strength", "Raises damage.", E.Attribs.Damage, 2f),
        Def(3, "Toughness", "Raises defense.", E.Attribs.Defense, 0.01f),
        Def(4, "Intellect", "Raises spell power.", E.Attribs.Int, 1f),
        Def(5, "Fortune", "Raises luck.", E.Attribs.Luck, 1f)
    };

    static SkillDef Def(int id, string name, string desc, E.Attribs attrib, float perPoint)
    {
        SkillDef skill = new SkillDef { id = id, name = name, desc = desc, attrib = attrib, maxPoints = 10, values = new float[10] };
        for (int i = 0; i < skill.values.Length; i++)
            skill.values[i] = perPoint;
        return skill;
    }

    public SkillDef GetSkillById(int id)
    {
        return id >= 0 && id < skillData.Length ? skillData[id] : null;
    }
}
