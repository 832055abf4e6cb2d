/*
 * Defines the serializable data kept per unit and class: display text, tier, advancement targets,
 * sprite names and percentage stat bonuses. ClassStatBonuses can be filled either positionally or
 * by parsing a text list of name and value pairs, which sets fields by reflection. StatsPanel
 * reads these bonus fields to build its display.
 */
using UnityEngine;

/// <summary>
///  UnitInfo contains scriptable data for every unit and class
///  when setting up, only modify what is needed. Leave the rest as is.
/// </summary>

[System.Serializable]
public class UnitInfo {

        public string displayName;

        public UnitCategory unitCategory;
        public UnitEnum currentClass;
        public int tier;
        /// <summary>
        /// The classes this unit can advance into.
        /// </summary>
        public UnitEnum[] advClasses;

		public string iconSpriteName;

        public CharacterSpriteNames characterSpriteNames;

        public ClassStatBonuses classStatBonuses;

        /// <summary>
        /// Class database description field
        /// </summary>
        public string description;

        /// <summary>
        /// Class database quote field
        /// </summary>
        public string quote;

        /// <summary>
        /// Sets every field except iconSpriteName, which keeps its current value.
        /// </summary>
        public void Init(string displayName, UnitEnum currentClass, int tier,
            UnitEnum[] advClasses, UnitCategory unitCategory,
			CharacterSpriteNames characterSpriteNames,
			ClassStatBonuses classStatBonuses,
            string description, string quote) {

            this.displayName = displayName;
            this.currentClass = currentClass;
            this.tier = tier;
            this.advClasses = advClasses;
            this.unitCategory = unitCategory;
			this.characterSpriteNames = characterSpriteNames;
            this.classStatBonuses = classStatBonuses;

            this.description = description;
            this.quote = quote;
        }
}

[System.Serializable]
public class ClassStatBonuses {
    /// <summary>
    /// Will be parse as int after import 
    /// </summary>
    public int physicalDefense;
    public int physicalAttack;
    public int magicDefense;
    public int magicAttack;
    public int maxHp;
    public int knockBackResistance;
    public int knockbackPower;
    public int movement;
    public int attackSpeed;
    public int criticalDamage;
    public int criticalRate;

    /// <summary>
    /// Strips spaces, splits on '%' and then each piece on ':', and lowercases the first letter to
    /// form the field name. Example: "PhysicalAttack: 10% MaxHp: 5%" becomes pieces
    /// "PhysicalAttack:10", "MaxHp:5" and "", which sets physicalAttack to 10 and maxHp to 5. The
    /// empty trailing piece is skipped. Fields that are not named keep their values.
    /// </summary>
    public void Init(string rawData) {
        rawData = rawData.Replace(" ", string.Empty);
        string[] arr = rawData.Split('%');
        foreach (string s in arr) {
            string[] prop = s.Split(':');
            string variableName = prop[0];
            if (variableName.Length > 0) {
                variableName = char.ToLowerInvariant(variableName[0]) + variableName.Substring(1);
                // GetField is case-sensitive past the first letter, so "KnockbackResistance" finds
                // no field. An unknown name, a piece without ':', or a value that is not an
                // integer throws.
                this.GetType().GetField(variableName).SetValue(this, int.Parse(prop[1]));
            }
        }
    }

    /// <summary>
    /// The arguments are positional and follow this field order, not the order of StatBonuses.
    /// </summary>
    public void Init(int physicalDefense, int physicalAttack,
        int magicDefense, int magicAttack, int maxHp,
        int knockBackResistance, int knockbackPower, int movement,
        int attackSpeed, int criticalDamage, int criticalRate) {

        this.physicalDefense = physicalDefense;
        this.physicalAttack = physicalAttack;

        this.magicDefense = magicDefense;
        this.magicAttack = magicAttack;

        this.maxHp = maxHp;
        this.knockBackResistance = knockBackResistance;
        this.knockbackPower = knockbackPower;
        this.movement = movement;
        this.attackSpeed = attackSpeed;
        this.criticalDamage = criticalDamage;
        this.criticalRate = criticalRate;
    }
}

/// <summary>
/// Groups the six sprite-name values for one character, set together by Init. Unlike the two
/// classes above, it has no Serializable attribute.
/// </summary>
public class CharacterSpriteNames {
    public ClassIconDisabled classIconDisabled;
    public ClassIconSelected classIconSelected;
    public ClassIconIdle classIconIdle;
    public CharacterIcon characterIcon;
    public CharacterDisabled characterDisabled;
    public CharacterSelected characterSelected;

    public void Init(ClassIconDisabled classIconDisabled, ClassIconSelected classIconSelected,
        ClassIconIdle classIconIdle, CharacterIcon characterIcon, CharacterDisabled characterDisabled,
        CharacterSelected characterSelected) {

        this.classIconDisabled = classIconDisabled;
        this.classIconSelected = classIconSelected;
        this.classIconIdle = classIconIdle;
        this.characterIcon = characterIcon;
        this.characterDisabled = characterDisabled;
        this.characterSelected = characterSelected;
    }
}
