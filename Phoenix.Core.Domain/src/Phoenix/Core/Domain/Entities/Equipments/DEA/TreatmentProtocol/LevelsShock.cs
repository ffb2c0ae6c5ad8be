/*
 * Holds three shock values and a 0/1 ToBeConfigured flag for one patient group. The parameterless
 * constructor leaves every shock at 50 and the flag at 0; the other constructors pass the shocks
 * through ValidateDomain, which caps each at 360 before storing it.
 */
using Phoenix.Core.Domain.Validation;

namespace Phoenix.Core.Domain.Entities.Equipments.DEA.TreatmentProtocol
{
    public sealed class LevelsShock
    {
        /// <summary>
        /// Starting value for each shock when the parameterless constructor is used.
        /// </summary>
        private const ushort DEFAULT_SHOCK_VALUE = 50;

        public ushort ToBeConfigured { get; private set; }
        public ushort ShockOne { get; private set; } = DEFAULT_SHOCK_VALUE;
        public ushort ShockTwo { get; private set; } = DEFAULT_SHOCK_VALUE;
        public ushort ShockThree { get; private set; } = DEFAULT_SHOCK_VALUE;

        public LevelsShock()
        {
        }

        public LevelsShock(ushort shockOne, ushort shockTwo, ushort shockThree, bool toBeConfigured)
        {
            SetToBeConfigured(toBeConfigured);
            ValidateDomain(shockOne, shockTwo, shockThree);
        }

        /// <summary>
        /// Copies the three shocks from an existing instance but takes the flag as a raw number, so
        /// any ushort is stored, not only 0 or 1; a null shock throws NullReferenceException.
        /// </summary>
        public LevelsShock(LevelsShock shock, ushort toBeConfigured)
        {
            ToBeConfigured = toBeConfigured;
            ValidateDomain(shock.ShockOne, shock.ShockTwo, shock.ShockThree);
        }

        private void SetToBeConfigured(bool toBeConfigured) => ToBeConfigured = (toBeConfigured) ? (ushort)1 : (ushort)0;

        private void ValidateDomain(ushort shockOne, ushort shockTwo, ushort shockThree)
        {
            // Values above 360 are clamped rather than rejected: 400 is stored as 360, while 360
            // and below pass through unchanged.
            if (shockOne > 360) shockOne = 360;
            if (shockTwo > 360) shockTwo = 360;
            if (shockThree > 360) shockThree = 360;

            ShockOne = shockOne;
            ShockTwo = shockTwo;
            ShockThree = shockThree;
            AppException.When(shockOne > 360,
                "Valor do primeiro choque não deve ser maior do que 360!");
            AppException.When(shockTwo > 360,
                "Valor do segundo choque não deve ser maior do que 360!");
            AppException.When(shockThree > 360,
                "Valor do terceiro choque um não deve ser maior do que 360!");
        }
    }
}
