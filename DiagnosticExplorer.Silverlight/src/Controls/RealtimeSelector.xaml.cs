/*
 * Keeps a tree of folders and processes in step with the server's application configuration. A
 * timer repeatedly fetches that configuration, and Merge folds the returned DiagFolder/DiagProcess
 * tree into the existing DiagGroup tree in place: it matches children by Id, reorders them, drops
 * missing ones and recomputes online and offline counts. Rename, delete, add folder, register
 * process and drag reparent each call the service and then request a refresh. The timer also acts
 * as a busy flag: it is stopped while a fetch is outstanding, RequestRefresh does nothing then,
 * and the completion handler restarts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DiagnosticExplorer.Silverlight.WebServices;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Threading;

namespace DiagnosticExplorer.Silverlight.Controls
{
    public partial class RealtimeSelector : UserControl
    {
        /// <summary>
        /// Defaults to false, and HandleItemDragStarting cancels every drag while it is false.
        /// </summary>
        public static DependencyProperty EnableDragProperty = DependencyProperty.Register("EnableDrag",
                                                                                            typeof(bool),
                                                                                            typeof(RealtimeSelector),
                                                                                            new PropertyMetadata(false));
        public static DependencyProperty GroupProperty = DependencyProperty.Register("Group",
                                                                                     typeof(DiagGroup),
                                                                                     typeof(RealtimeSelector),
                                                                                     new PropertyMetadata(null));
        public static DependencyProperty SelectedGroupProperty = DependencyProperty.Register("SelectedGroup",
                                                                                             typeof(DiagGroup),
                                                                                             typeof(RealtimeSelector),
                                                                                             new PropertyMetadata(null));
        /// <summary>
        /// Drives the periodic refresh and doubles as the busy flag: it is disabled while a
        /// configuration fetch is outstanding.
        /// </summary>
        private DispatcherTimer _timer;

        public RealtimeSelector()
        {
            InitializeComponent();
            // Binding to itself lets the XAML use EnableDrag, Group and SelectedGroup directly.
            DataContext = this;
            Loaded += HandleLoaded;
            _timer = new DispatcherTimer();
            _timer.Tick += RefreshGroups;
            // The timer is not started here; it first starts after the initial configuration reply
            // in HandleAppConfigArrived.
            _timer.Interval = App.GetMenuRefreshInterval();
            ddTarget.ItemDragCompleted += HandleItemDragCompleted;
            ddTarget.ItemDragStarting += HandleItemDragStarting;
        }

        private void HandleItemDragStarting(object sender, ItemDragEventArgs e)
        {
            if (!EnableDrag)
            {
                e.Handled = true;
                e.Cancel = true;
            }
        }

        private void HandleItemDragCompleted(object sender, ItemDragEventArgs e)
        {
            // Only the first selected item is used.
            var selections = e.Data as System.Collections.ObjectModel.SelectionCollection;
            if (selections != null && selections.Count > 0)
            {
                var grp = selections[0].Item as DiagGroup;
                // Every node is searched for the first group whose Items contain grp, with the
                // root Group as the fallback; grp is removed from that group locally and the same
                // group is passed to PerformReparent.
                var parent = Group.EnumerateAll().FirstOrDefault(x => x.Items.Contains(grp));
                parent = parent ?? Group;
                parent.Items.Remove(grp);
                PerformReparent(grp, parent);
            }
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // Outside the designer, loading triggers the first fetch, which begins the timer
            // cycle.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            RefreshGroups();
        }

        public bool EnableDrag
        {
            get { return (bool)GetValue(EnableDragProperty); }
            set { SetValue(EnableDragProperty, value); }
        }

        public DiagGroup Group
        {
            get { return (DiagGroup)GetValue(GroupProperty); }
            set { SetValue(GroupProperty, value); }
        }

        public DiagGroup SelectedGroup
        {
            get { return (DiagGroup)GetValue(SelectedGroupProperty); }
            set { SetValue(SelectedGroupProperty, value); }
        }

        private void EnableDragging(object sender, RoutedEventArgs routedEventArgs)
        {
            EnableDrag = true;
        }

        private void DisableDragging(object sender, RoutedEventArgs routedEventArgs)
        {
            EnableDrag = false;
        }

        protected void HandleSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var value = e.NewValue as DiagGroup;
            // Only process nodes become SelectedGroup; selecting a folder or a non-group keeps the
            // previous selection.
            if (value == null || !value.IsProcess) return;
            SelectedGroup = value;
        }

        private void HandleRenameComplete(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            // The tree is refreshed whether or not the rename succeeded.
            RequestRefresh();
        }

        private void PerformAddFolder(DiagGroup parent, string newName)
        {
            try
            {
                var client = App.CreateDiagClient();
                client.CreateFolderCompleted += HandleCreateGroupCompleted;
                // A null parent sends a null parent id; the catch only covers errors raised while
                // starting the call, since async results reach HandleCreateGroupCompleted.
                client.CreateFolderAsync(newName, parent == null ? null : parent.Id);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void PerformReparent(DiagGroup child, DiagGroup parent)
        {
            try
            {
                var client = App.CreateDiagClient();
                client.ReparentItemCompleted += HandleGroupReparented;
                client.ReparentItemAsync(child.Id, parent == null ? null : parent.Id);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void PerformRename(DiagGroup grp, string newName)
        {
            try
            {
                var client = App.CreateDiagClient();
                client.RenameItemCompleted += HandleRenameComplete;
                client.RenameItemAsync(grp.Id, newName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void PerformRegisterProcess(DiagGroup parent, string name, string uri)
        {
            try
            {
                var parentId = parent == null ? null : parent.Id;
                var client = App.CreateDiagClient();
                // The completion ignores the result and any error and always goes on to
                // RegistrationComplete with the submitted uri.
                client.RegisterProcessCompleted += (sender, e) => RegistrationComplete(uri);
                client.RegisterProcessAsync(parentId, name, uri);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void RegistrationComplete(string uri)
        {
            // RequestRefresh only starts a fetch, so the search below runs on the tree as it was
            // before the new configuration arrives.
            RequestRefresh();
            var grp = Group.EnumerateAll().FindByUri(uri);
            if (grp != null)
            {
                SelectedGroup = grp;
            }
        }

        private void HandleAppConfigArrived(object sender, GetApplicationConfigCompletedEventArgs e)
        {
            try
            {
                // Failed replies leave the tree unchanged, and exceptions during merging are
                // swallowed.
                if (e.Error == null && e.Result != null)
                {
                    // The root is created on the first successful reply and merged with a null
                    // parent, so its FullPath is just its name.
                    if (Group == null) Group = new DiagGroup();
                    Merge(null, Group, e.Result);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Restarting in finally re-enables refreshes and keeps polling after failures too.
                _timer.Start();
            }
        }

        private void ClickRefresh(object sender, EventArgs e)
        {
            RequestRefresh();
        }

        private void ClickRegisterProcess(object sender, EventArgs e)
        {
            try
            {
                var fe = (FrameworkElement)sender;
                // A sender whose DataContext is not a DiagGroup gives a null parent, and therefore
                // a null parent id.
                var parent = fe.DataContext as DiagGroup;
                var p = new RegistrationPrompt();
                var popup = ShowScreenBlankingPopup(p);
                p.OkClicked += (s2, e2) =>
                {
                    popup.IsOpen = false;
                    PerformRegisterProcess(parent, p.ProcessName, p.ProcessUri);
                };
                p.CancelClicked += (s2, e2) => popup.IsOpen = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sizes a grid to the host content's current size, lays a black canvas at 10% opacity over
        /// it and centres the content on top. The root visual is blurred while the popup is open,
        /// and closing it removes the blur. Callers close it by setting IsOpen to false. The size
        /// is fixed when the popup opens.
        /// </summary>
        public static Popup ShowScreenBlankingPopup(Control content)
        {
            var popup = new Popup();
            var container = new Grid();
            var canvas = new Canvas
                             {
                                 HorizontalAlignment = HorizontalAlignment.Stretch,
                                 VerticalAlignment = VerticalAlignment.Stretch,
                                 Background = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)),
                                 Opacity = 0.1d
                             };
            container.Children.Add(canvas);
            container.Width = Application.Current.Host.Content.ActualWidth;
            container.Height = Application.Current.Host.Content.ActualHeight;
            content.VerticalAlignment = VerticalAlignment.Center;
            content.HorizontalAlignment = HorizontalAlignment.Center;
            container.Children.Add(content);
            popup.Child = container;
            Application.Current.RootVisual.Effect = new BlurEffect { Radius = 2d };
            popup.IsOpen = true;
            popup.Closed += (sender, e) => Application.Current.RootVisual.Effect = null;
            return popup;
        }

        private void ClickRename(object sender, EventArgs e)
        {
            try
            {
                var fe = (FrameworkElement)sender;
                // A DataContext that is not a DiagGroup throws InvalidCastException, which the
                // catch shows in a message box.
                var grp = (DiagGroup)fe.DataContext;
                var p = new NamePrompt();
                p.Prompt = "Enter a new name";
                p.Value = grp.Name;
                var popup = ShowScreenBlankingPopup(p);
                p.OkClicked += (b, c) =>
                {
                    popup.IsOpen = false;
                    PerformRename(grp, p.Value);
                };
                p.CancelClicked += (b, c) => popup.IsOpen = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ClickDelete(object sender, EventArgs e)
        {
            try
            {
            	var fe = (FrameworkElement)sender;
                var grp = (DiagGroup)fe.DataContext;
                // The delete is sent at once with no confirmation prompt, and completion refreshes
                // the tree whatever the outcome.
                var client = App.CreateDiagClient();
                client.DeleteItemCompleted += HandleDeleteGroupCompleted;
                client.DeleteItemAsync(grp.Id);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ClickAddFolder(object sender, EventArgs e)
        {
            try
            {
                var fe = (FrameworkElement)sender;
                var parent = fe.DataContext as DiagGroup;
                var p = new NamePrompt();
                p.Prompt = "Enter a new folder name";
                p.Value = "New Folder";
                // The default name is preselected so that typing replaces it.
                p.txtValue.SelectAll();
                p.txtValue.Focus();
                var popup = ShowScreenBlankingPopup(p);
                p.OkClicked += (b, c) =>
                {
                    popup.IsOpen = false;
                    PerformAddFolder(parent, p.Value);
                };
                p.CancelClicked += (b, c) => popup.IsOpen = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// This handler and the next two ignore the service result and only refresh the tree.
        /// </summary>
        private void HandleDeleteGroupCompleted(object sender, EventArgs e)
        {
            RequestRefresh();
        }

        private void HandleCreateGroupCompleted(object sender, EventArgs e)
        {
            RequestRefresh();
        }

        private void HandleGroupReparented(object sender, EventArgs e)
        {
            RequestRefresh();
        }

        public void Merge(DiagGroup parent, DiagGroup target, DiagItem source)
        {
            // Dispatches on the runtime type; any other DiagItem subtype is ignored.
            var sourceF = source as DiagFolder;
            var sourceP = source as DiagProcess;

            if (sourceF != null)
            {
                Merge(parent, target, sourceF);
            }
            else if (sourceP != null)
            {
                Merge(parent, target, sourceP);
            }
        }

        public void Merge(DiagGroup parent, DiagGroup target, DiagProcess source)
        {
            target.Id = source.Id;
            target.Name = source.Name;
            target.InstanceName = source.InstanceName;
            target.ProcessName = source.ProcessName;
            // A zero ProcessId from the source keeps the previously known id.
            if (source.ProcessId != 0)
            {
                target.ProcessId = source.ProcessId;
            }
            target.Uri = source.Uri;
            target.State = source.State;
            // A null message is shown as "Ok".
            target.Message = source.Message ?? "Ok";
            target.ImagePath = GetImagePath(target);
            // For example, a parent FullPath "Servers" and name "Web1" give "Servers/Web1", while
            // a null parent gives just "Web1".
            target.FullPath = (parent == null ? null : parent.FullPath + "/") + target.Name;
        }

		public void Merge(DiagGroup parent, DiagGroup target, DiagFolder source)
        {
            target.Id = source.Id;
            target.Name = source.Name;
            target.ImagePath = GetImagePath(target);
            target.FullPath = (parent == null ? null : parent.FullPath + "/") + target.Name;

            // Each source child at index i is matched by Id, created and appended if missing,
            // moved to index i if it sits elsewhere, and then merged recursively with target as
            // its parent.
            for (var i = 0; i < source.Items.Count;++i)
            {
                var src = source.Items[i];
                var dest = target.Items.FindById(src.Id);
                if (dest == null)
                {
                    dest = new DiagGroup();
                    target.Items.Add(dest);
                }
                var ix = target.Items.IndexOf(dest);
                if (i != ix)
                {
                    target.Items.Remove(dest);
                    // For example, target [B, A] and source [A, B]: at i=0, A is at index 1, so it
                    // is removed and inserted at 0, giving [A, B]; at i=1, B is already in place.
                    // Min keeps the insert index within range.
                    target.Items.Insert(Math.Min(i, target.Items.Count), dest);
                }
                Merge(target, dest, src);
            }

            // ToArray takes a snapshot so items can be removed during the loop; any child whose Id
            // is missing from the source is dropped.
            foreach (var item in target.Items.ToArray())
            {
                if (!source.Items.Any(x => x.Id == item.Id))
                {
                    target.Items.Remove(item);
                }
            }

            // Folders add their own counts, already computed by the recursive merge above, and
            // processes are counted directly by state. For example, a subfolder with 2 online and
            // 1 offline, plus one online process and one offline process, gives Online 3 and
            // Offline 2.
            target.OnlineCount =
                target.Items.Where(x => x.IsFolder).Sum(x => x.OnlineCount) +
                target.Items.Count(x => x.IsProcess && x.State == OnlineState.Online);

            target.OfflineCount =
                target.Items.Where(x => x.IsFolder).Sum(x => x.OfflineCount) +
                target.Items.Count(x => x.IsProcess && x.State == OnlineState.Offline);

            // Processes in any state other than Online or Offline are counted in neither total, so
            // they are left out of TotalCount.
            target.TotalCount = target.OnlineCount + target.OfflineCount;
        }

        private string GetImagePath(DiagGroup item)
        {
            // The icon is chosen from target.IsFolder.
            return item.IsFolder ? "../Resources/folder.png" : "../Resources/computer.png";
        }

        private void RefreshGroups(object sender, EventArgs e)
        {
            RequestRefresh();
        }

        private void RequestRefresh()
        {
            // A stopped timer means a fetch is outstanding or none has completed yet, and in that
            // case the request is dropped.
            if (!_timer.IsEnabled) return;
            RefreshGroups();
        }

        private void RefreshGroups()
        {
            // Stopping the timer marks a fetch as in progress until HandleAppConfigArrived starts
            // it again.
            _timer.Stop();
            var client = App.CreateDiagClient();
            client.GetApplicationConfigCompleted += HandleAppConfigArrived;
            client.GetApplicationConfigAsync("DiagnosticWebProxyEndpoint");
        }
    }
}
