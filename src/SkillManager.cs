/// <summary>
/// The skills the player spends skill points on (PlayerDef.ownedSkills holds the points put into
/// each, by id): each point adds the next of values to the skill's attribute.
/// </summary>
public class SkillManager
{
    public SkillDef[] skillData = new SkillDef[]
    {
        Def(E.Attribs.MaxHP, 10f),
        Def(E.Attribs.MaxMana, 5f),
        Def(E.Attribs.Damage, 2f),
        Def(E.Attribs.Defense, 0.01f),
        Def(E.Attribs.Int, 1f),
        Def(E.Attribs.Luck, 1f)
    };

    static SkillDef Def(E.Attribs attrib, float perPoint)
    {
        SkillDef skill = new SkillDef { attrib = attrib, maxPoints = 10, values = new float[10] };
        for (int i = 0; i < skill.values.Length; i++)
            skill.values[i] = perPoint;
        return skill;
    }

    public SkillDef GetSkillById(int id)
    {
        return id >= 0 && id < skillData.Length ? skillData[id] : null;
    }
}
