using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixdenex.app.View.SimpleView;
using Ixdenex.gui;

namespace Ixdenex.app.Service
{
    /// <summary>
    /// The program's views: one per type (and key) made on first request, and the block editors of
    /// the signal-flow view by their data key.
    /// </summary>
    public static partial class ViewCollection
    {
        private static readonly Dictionary<string, Control> Views = new Dictionary<string, Control>();

        public static Dictionary<string, BaseView> BaseMainViewDic { get; } = new Dictionary<string, BaseView>();

        public static T GetView<T>() where T : Control, new()
        {
            return GetView<T>(typeof(T).FullName);
        }

        public static T GetView<T>(string key) where T : Control, new()
        {
            Control view;
            if (!Views.TryGetValue(key, out view) || view.IsDisposed)
            {
                view = new T();
                (view as BaseView)?.Init();
                Views[key] = view;
            }
            return (T)view;
        }

        /// <summary>A new view of the class named in the namespace; an unknown name throws.</summary>
        public static BaseView GetBaseView(string name, string nameSpace)
        {
            var type = Assembly.GetExecutingAssembly().GetType(nameSpace + "." + name, true);
            var view = (BaseView)Activator.CreateInstance(type);
            view.Init();
            return view;
        }

        public static void AddBaseMainView(string key, BaseView view)
        {
            BaseMainViewDic[key] = view;
        }

        public static void UpdateViewData(Type viewType, int chanNumber, EViewType viewDataType)
        {
            UpdateViewData(viewType, chanNumber, viewDataType, 0);
        }

        public static void UpdateViewData(Type viewType, int chanNumber, EViewType viewDataType, int index)
        {
            foreach (var view in ViewsOf(viewType))
                view.ViewData = ViewDataService.GetViewData(DataTypeOf(view), chanNumber, viewDataType, index);
        }

        public static void UpdateViewData(Type viewType, MatrixParm matrix, List<int> list)
        {
            foreach (var view in ViewsOf(viewType))
                view.ViewData = ViewDataService.GetViewData(DataTypeOf(view), matrix, list);
        }

        private static IEnumerable<BaseView> ViewsOf(Type viewType)
        {
            return Views.Values.OfType<BaseView>().Concat(BaseMainViewDic.Values)
                .Where(v => v.GetType() == viewType && !v.IsDisposed).Distinct().ToList();
        }

        /// <summary>The type of the data the view holds, else the one its data key or its own name (plus "Data") names.</summary>
        private static Type DataTypeOf(BaseView view)
        {
            if (view.ViewData != null) return view.ViewData.GetType();
            var type = view.GetType();
            return type.Assembly.GetType(type.Namespace + "." + (view.ViewDataString ?? type.Name + "Data"), false);
        }
    }
}
