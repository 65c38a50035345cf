using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
	///	<summary>
	/// ItemId:Level
	///	</summary>
    [Serializable]
    public class TemplateWithLevel
	{
        public TemplateWithLevel()
		{
			// Defaults to an empty id and level 0.
			TemplateId = string.Empty;
			Level = 0;
		}

		private string _templateId;
		/// <summary>
		/// Gets or sets the template id.
		/// </summary>
		/// <value>The template id.</value>
		public string TemplateId
		{
			get { return _templateId; }
			set { _templateId = value; }
		}

		private byte _level;
		/// <summary>
		/// Gets or sets the level.
		/// </summary>
		/// <value>The level.</value>
		public byte Level
		{
			get { return _level; }
			set { _level = value; }
		}

		/// <summary>
		/// Returns a <see cref="System.String"></see> that represents this instance.
		/// </summary>
		/// <returns>A <see cref="System.String"></see> that represents this instance.</returns>
		public override string ToString()
		{
			// Uses '|' as the separator, unlike TemplateWithCount, which uses ','. For example
			// "a|5". Parsers must keep the two apart.
			return string.Format("{0}|{1}", TemplateId, Level);
		}
	}
}
