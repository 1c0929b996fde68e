/*
 * Minimal ISite that ties one component to a service provider so a property grid can host it. It
 * belongs to no container, never reports design mode and has no name, so the only state it carries
 * is the component and the provider.
 */
using System;
using System.ComponentModel;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 属性表区域。
    /// </summary>
    internal partial class PropertyGridSite : ISite, IServiceProvider
    {
        // Fields
        private IComponent comp;
        private bool inGetService;
        private IServiceProvider sp;

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="sp"></param>
        /// <param name="comp"></param>
        public PropertyGridSite(IServiceProvider sp, IComponent comp)
        {
            // Both values are stored as given; null is not checked here.
            this.sp = sp;
            this.comp = comp;
        }

        /// <summary>
        /// 组件。
        /// </summary>
        public IComponent Component
        {
            get
            {
                return this.comp;
            }
        }

        /// <summary>
        /// 容器。
        /// </summary>
        public IContainer Container
        {
            get
            {
                // The site belongs to no IContainer, so a component sited here has no container to
                // reach.
                return null;
            }
        }

        /// <summary>
        /// 设计模式。
        /// </summary>
        public bool DesignMode
        {
            get
            {
                // Components sited here behave as at run time, not as in a designer.
                return false;
            }
        }

        /// <summary>
        /// 名字。
        /// <para>若设置Name的话，那么不会产生实际的效果。</para>
        /// </summary>
        public string Name
        {
            get
            {
                // The name is always null; the setter below discards any value, so a component
                // cannot rename itself through this site.
                return null;
            }
            set
            {
            }
        }

    }
}
