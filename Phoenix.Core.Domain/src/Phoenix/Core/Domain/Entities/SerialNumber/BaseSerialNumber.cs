/*
 * Shared serial number validation: subclasses call ValidateDomain with an equipment type, and
 * Value is set only after the prefix, length, type and optional date checks all pass. The first
 * two characters select an entry from ValidSizeAndStartPosition, which supplies the expected
 * length and type.
 */
using Phoenix.Core.Domain.Entities.Equipments.EnumTypes;
using Phoenix.Core.Domain.Validation;
using System;
using System.Linq;

namespace Phoenix.Core.Domain.Entities.SerialNumber
{
    public abstract class BaseSerialNumber
    {
        public string Value { get; protected set; }

        public virtual bool RequireDateValidation { get; }

        protected virtual void ValidateDomain(string value, EnumEquipmentTypes equipmentType)
        {
            AppException.When(string.IsNullOrEmpty(value),
                "Número de série nulo ou vazio!");

            // A value shorter than two characters makes Substring throw
            // ArgumentOutOfRangeException here.
            var entryFirstPosition = value.Substring(0, 2);

            var serial = ValidSizeAndStartPosition
                .GetAll()
                .Find(x => x.ValidStartPosition.Contains(entryFirstPosition));

            // Find on a list of structs returns a default entry when no prefix matches; its
            // ValidStartPosition is null, which is how a miss is detected.
            AppException.When(serial.ValidStartPosition == null,
                "Número de série inválido!");

            // A Size of 0 or less skips the length check.
            if (serial.Size > 0)
            {
                AppException.When(serial.Size != value.Length,
                    "Número de série inválido!");
            }

            AppException.When(serial.EquipmentType != equipmentType,
                "Número de série inválido!");

            if (RequireDateValidation)
            {
                SerialDateValidate(value);
            }

            Value = value;
        }

        protected virtual void SerialDateValidate(string value)
        {
            var now = DateTime.Now;
            // Characters 2–3 become a year in the 2000s and characters 4–5 the month; the date is
            // the first of that month at noon and must not be after now. Non-digits make int.Parse
            // throw, and a month outside 1–12 makes DateTime throw.
            var yearInformed = "20" + value.Substring(2, 2);
            var monthInformed = value.Substring(4, 2);

            var date = new DateTime(int.Parse(yearInformed), int.Parse(monthInformed), 1, 12, 0, 0);

            AppException.When(date > now, "Data de fabricação inválida!");
        }
    }
}
