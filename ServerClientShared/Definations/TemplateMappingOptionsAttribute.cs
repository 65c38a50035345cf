using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// 模板映射属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TemplateMappingOptionsAttribute : Attribute
    {
        /// <summary>
        /// Can only be placed on classes, and only once per class, because AllowMultiple defaults
        /// to false.
        /// </summary>
        private string _templateFile;

        /// <summary>
        /// 模板映射属性
        /// </summary>
        /// <param name="templateFile">模板文件</param>
        public TemplateMappingOptionsAttribute(string templateFile)
        {
            // Assigned through the internal setter; outside this assembly the file name can only
            // be given here.
            TemplateFile = templateFile;
        }

        /// <summary>
        /// Gets or sets the template file.
        /// </summary>
        /// <value>The template file.</value>
        public string TemplateFile
        {
            get { return _templateFile; }
            // Internal so that code reading the attribute from another assembly cannot change it.
            internal set { _templateFile = value; }
        }
    }
}
