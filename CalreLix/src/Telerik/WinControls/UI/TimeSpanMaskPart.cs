/*
 * Data holder for one part of a time span mask, carrying its type, mask text, length, offset,
 * read-only flag, allowed range, numeric and character value, and zero handling flags. Only
 * Validate has logic: it clamps Value into the range from Minimum to Maximum.
 */
using System;

namespace Telerik.WinControls.UI
{
    public class TimeSpanMaskPart
    {
        TimeSpanPartType type;
        string maskPart;
        int length;
        bool readOnly;
        int offset;
        int minimum;
        int maximum;
        int value;
        string charValue;
        bool hasZero;
        bool trimZeros;
        /// <summary>
        /// Offset starts at 0, the range at 0 to 2500 and both zero flags off; the other fields
        /// keep the language defaults until set.
        /// </summary>
        public TimeSpanMaskPart()
        {
            this.offset = 0;
            this.minimum = 0;
            this.maximum = 2500;
            this.hasZero = false;
            this.trimZeros = false;
        }
        public TimeSpanPartType Type
        {
            get { return this.type; }
            set { this.type = value;}
        }
        public string MaskPart
        {
            get { return this.maskPart; }
            set { this.maskPart = value; }
        }
        public int Lenght
        {
            get { return this.length;}
            set { this.length = value;}
        }
        public bool ReadOnly
        {
            get { return this.readOnly;}
            set { this.readOnly = value;}
        }
        public int Offset
        {
            get { return this.offset;}
            set { this.offset = value; }
        }
        public int Minimum
        {
            get { return this.minimum;}
            set { this.minimum = value;}
        }
        public int Maximum
        {
            get { return this.maximum;}
            set { this.maximum = value;}
        }
        public int Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
        public string CharValue
        {
            get { return this.charValue; }
            set { this.charValue = value; }
        }
        public bool HasZero
        {
            get { return this.hasZero; }
            set { this.hasZero = value; }
        }
        public bool TrimZeros
        {
            get { return this.trimZeros; }
            set { this.trimZeros = value; }
        }
        /// <summary>
        /// Maximum is checked before Minimum, so if Minimum exceeds Maximum the result ends at
        /// Minimum; with range 0 to 59, 75 becomes 59 and -3 becomes 0. CharValue is not touched.
        /// </summary>
        public void Validate()
        {
            if (this.Value > this.Maximum)
            {
                this.Value = this.Maximum;
            }
            if (this.Value < this.Minimum)
            {
                this.Value = this.Minimum;
            }
        }
    }
}
