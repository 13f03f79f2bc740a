/*
 * Shows a dialog that lists pending storage changes as a tree, so the user can accept them or
 * cancel, optionally with a comment. Callers set Changes first, then build the tree with
 * AddConfigurationNode for containers and AddConfigurationParameter for each change, and every
 * handled change is removed from a private unaccounted list. When shown, the dialog scrolls to the
 * first placed change, shows how many changes were not placed, and lists those in a tooltip on the
 * count label. AcceptanceSupport switches between an Accept/Cancel layout with a comment box and a
 * single OK button, and the layout helpers recompute the tree height and button positions whenever
 * the form resizes.
 */
namespace Taltezo.Apps.MRC.Configuration.View
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using CommonNG.VesselModels.Models;
    using Infrastructure.i18n;
    using Model;
    using UI.WinForms.Controls;
    using UI.WinForms.Forms;

    /// <summary>
    /// The outcome comes back through DialogResult, set by the two button handlers, and the typed
    /// text through Comment.
    /// </summary>
    public class CommitChangesDialog : DialogBox
    {
        /// <summary>
        /// Maps the ids given to AddConfigurationNode to their nodes, so a parameter's parent id
        /// has to be one of these ids to appear in the tree.
        /// </summary>
        private readonly Dictionary<string, TreeNode> _treeNodesById;
        /// <summary>
        /// Holds the descriptors not yet shown in the tree, and OnShown reads both its count and
        /// its entries for the label and tooltip.
        /// </summary>
        private ICollection<StorageChangeDescriptor> _unaccountedChanges;
        /// <summary>
        /// Stays null until the first parameter is attached to a known parent.
        /// </summary>
        private TreeNode _firstChangeNode;
        /// <summary>
        /// Created only when some changes remain unaccounted at show time.
        /// </summary>
        private StxToolTip _toolTip;
        private IContainer components;
        private TreeView differenceTree;
        private StxButton btnAccept;
        private StxButton btnCancel;
        private StxLabel lblUnaccountedChanges;
        private StxLabel lblComent;
        private StxTextBox txtComment;
        /// <summary>
        /// Read by RepositionButtons and written only by AcceptanceSupport, so it is false until
        /// that setter runs and any earlier OnResize lays out the single OK button.
        /// </summary>
        private bool _showAccept;

        public bool AcceptanceSupport
        {
            get { return btnCancel.Visible; }
            set
            {
                _showAccept = value;
                if(value)
                {
                    lblComent.Visible = true;
                    txtComment.Visible = true;
                    // Height is computed from Top, so Top must be set before ResizeDifferenceTree
                    // runs.
                    differenceTree.Top = txtComment.Bottom + txtComment.Margin.Bottom + differenceTree.Margin.Top;
                    ResizeDifferenceTree();
                } else
                {
                    lblComent.Visible = false;
                    txtComment.Visible = false;
                    // With no comment row, the tree moves up to the top of the client area.
                    differenceTree.Top = ClientTop + differenceTree.Margin.Top;
                    ResizeDifferenceTree();
                }
                // Button layout depends on _showAccept, which is stored above, so it is refreshed
                // last.
                RepositionButtons();
            }
        }

        public string Comment
        {
            // Returns the text as typed, possibly empty, and the designer caps the box at 500
            // characters.
            get { return txtComment.Text; }
        }

        public CommitChangesDialog()
        {
            InitializeComponent();

            // Enter clicks btnAccept and Escape clicks btnCancel, so keyboard use goes through the
            // same click handlers.
            AcceptButton = btnAccept;
            CancelButton = btnCancel;

            _treeNodesById = new Dictionary<string, TreeNode>();
            _firstChangeNode = null;
            // Empty until Changes is set, so OnShown reports zero if Changes is never set.
            _unaccountedChanges = new List<StorageChangeDescriptor>(0);
            
            Disposed += OnDisposed;
        }

        public ICollection<StorageChangeDescriptor> Changes
        {
            // Copies the input, so later removals never touch the caller's collection. Setting
            // this resets the count, so set it before any AddConfigurationParameter call, or every
            // change is counted again.
            set { _unaccountedChanges = new List<StorageChangeDescriptor>(value); }
        }

        /// <summary>
        /// A duplicate id is ignored, keeping the first name. A null or empty parentId makes a root
        /// node. If the parent is not added yet, the node is registered but attached nowhere, so it
        /// and its children never appear.
        /// </summary>
        public void AddConfigurationNode(string parentId, string id, string displayName)
        {
            if(_treeNodesById.ContainsKey(id))
                return;

            var treeNode = new TreeNode(displayName) { Name = id };
            _treeNodesById.Add(id, treeNode);

            if(!string.IsNullOrEmpty(parentId))
            {
                if(_treeNodesById.ContainsKey(parentId))
                    _treeNodesById[parentId].Nodes.Add(treeNode);
            }
            else
                differenceTree.Nodes.Add(treeNode);
        }

        /// <summary>
        /// Call after Changes is set and after the parent node is added. A change counts as shown
        /// once its type is handled. Its tree node is attached only when parentNodeId names a known
        /// node. NotFetched and unknown types throw.
        /// </summary>
        public void AddConfigurationParameter(string parentNodeId, string displayName, StorageChange change)
        {
            // A null change returns before anything else, so it is neither drawn nor removed from
            // the count.
            if(change == null)
                return;

            TreeNode treeNode;

            switch(change.ChangeType)
            {
                case StorageChangeType.Added:
                    {
                        // Each bold node gets its own Font built from the tree font. For example,
                        // display name Speed with new value 12 gives the label Speed [Added with
                        // value "12"].
                        treeNode = new TreeNode(string.Concat(displayName, " [Added with value \"", change.NewValue, "\"]")) { NodeFont = new Font(differenceTree.Font, FontStyle.Bold) };
                        RemoveFromUnaccounted(change);
                    }
                    break;

                case StorageChangeType.Changed:
                    {
                        // Example: display name Speed changed from 10 to 12 gives Speed [Changed
                        // from "10" to "12"].
                        treeNode = new TreeNode(string.Concat(displayName, " [Changed from \"", change.OldValue, "\" to \"", change.NewValue, "\"]")) { NodeFont = new Font(differenceTree.Font, FontStyle.Bold) };
                        RemoveFromUnaccounted(change);
                    }
                    break;

                case StorageChangeType.ToBeDeleted:
                    {
                        treeNode = new TreeNode(string.Concat(displayName, " [Deleted]")) { NodeFont = new Font(differenceTree.Font, FontStyle.Bold) };
                        RemoveFromUnaccounted(change);
                    }
                    break;
                case StorageChangeType.NotFetched:
                    {
                        throw new ArgumentOutOfRangeException("change");
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("change");
                    }
            }

            if(string.IsNullOrEmpty(parentNodeId))
                return;

            if(!_treeNodesById.ContainsKey(parentNodeId))
                return;

            var parentTreeNode = _treeNodesById[parentNodeId];
            // Add returns the new node's index in the parent's collection, and that index is used
            // below to fetch the node back.
            var childIndex = parentTreeNode.Nodes.Add(treeNode);
            ExpandNode(parentTreeNode);

            // Remembers the first change placed in the tree so OnShown can scroll to it.
            if(_firstChangeNode == null)
                _firstChangeNode = parentTreeNode.Nodes[childIndex];
        }

        private void RemoveFromUnaccounted(StorageChange change)
        {
            // Matches on the StorageChange instance, not its values, and removes only the first
            // descriptor found. An equal copy, or a second descriptor for the same change, stays
            // counted.
            var unaccountedChange = _unaccountedChanges.FirstOrDefault(candidate => ReferenceEquals(change, candidate.Change));
            if(unaccountedChange != null)
                _unaccountedChanges.Remove(unaccountedChange);
        }

        private void ExpandNode(TreeNode treeNode)
        {
            // Expands every ancestor up to the root, so the new change is visible and not hidden
            // in a collapsed branch.
            var parent = treeNode;
            while(parent != null)
            {
                parent.Expand();
                parent = parent.Parent;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            // The base runs first, so the form is already shown when the tree scrolls.
            base.OnShown(e);

            // If no change was placed, the first root node is scrolled into view instead, and an
            // empty tree is left as it is.
            if(_firstChangeNode != null)
                _firstChangeNode.EnsureVisible();
            else if(differenceTree.Nodes.Count > 0)
                differenceTree.Nodes[0].EnsureVisible();

            // The count is read at show time, so every Add call must come before the dialog is
            // shown.
            var unaccountedChanges = _unaccountedChanges.Count;
            // Example: two leftover descriptors give the text Number of changes not displayed: 2.
            lblUnaccountedChanges.Text = "Number of changes not displayed: " + unaccountedChanges.ToString(ENFormat.FrameworkCulture);
            
            if(unaccountedChanges > 0)
            {
                // Each show with a nonzero count builds a new bold font from the label's current
                // font.
                lblUnaccountedChanges.Font = new Font(lblUnaccountedChanges.Font, FontStyle.Bold);
                lblUnaccountedChanges.Visible = true;
                // The label's visibility decides where the tree ends, so resize after changing it.
                ResizeDifferenceTree();
            }
            else
            {
                lblUnaccountedChanges.Visible = false;
                ResizeDifferenceTree();
            }

            // Runs after the count is shown and reads the same list.
            InitializeToolTipItems();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The tree's height is recomputed on every resize, so it stops above the label or the
            // buttons.
            ResizeDifferenceTree();
            RepositionButtons();
        }

        private void InitializeToolTipItems()
        {
            // With no leftovers, no tooltip is created and _toolTip stays null, which the
            // null-conditional in OnDisposed allows for.
            if(_unaccountedChanges.Count > 0)
            {
                _toolTip = new StxToolTip();
                _toolTip.SetToolTip(lblUnaccountedChanges, 0, 1000);

                // Numbering starts at 1, so three changes give ToolTipItem1 to ToolTipItem3.
                int i = 1;
                foreach(var unaccountedChange in _unaccountedChanges)
                {
                    var toolTipItemName = "ToolTipItem" + i.ToString(ENFormat.FrameworkCulture);

                    var change = unaccountedChange.Change;
                    // Each item starts with empty text, and only Added and Changed replace it
                    // below, so a ToBeDeleted leftover keeps the empty text.
                    var toolTipItem = new StxToolTipLabelItem(toolTipItemName, FormatLabel, "", "", 1);

                    // Example: a second leftover, Added with value 5 under identifier Speed, reads
                    // 2. Speed [Added with value "5"].
                    if(change.ChangeType == StorageChangeType.Added)
                        toolTipItem.LabelText = string.Format(ENFormat.FrameworkCulture, "{0}. {1} [Added with value \"{2}\"]", i, unaccountedChange.Identifier,
                                                              change.NewValue);
                    else if(change.ChangeType == StorageChangeType.Changed)
                        toolTipItem.LabelText = string.Format(ENFormat.FrameworkCulture, "{0}. {1} [Changed from \"{2} \" to \"{3}\"]", i, unaccountedChange.Identifier,
                            change.OldValue, change.NewValue);

                    _toolTip.AddToolTipItem(toolTipItem);
                    i++;
                }

                // Called once, after all items are added.
                _toolTip.UpdateScale();
            }
        }

        private static string FormatLabel(object value)
        {
            // A null value gives an empty string instead of throwing.
            return value != null ? value.ToString() : string.Empty;
        }

        private void OnAcceptClick(object sender, EventArgs e)
        {
            // Setting DialogResult before Close makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            // Setting DialogResult before Close makes ShowDialog return Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OnDisposed(object sender, EventArgs e)
        {
            // The tooltip is not part of components, so it is disposed here.
            _toolTip?.Dispose();
        }

        private void ResizeDifferenceTree()
        {
            // OnResize can run before InitializeComponent has created the controls.
            if(differenceTree != null)
            {
                // The tree fills down to the label when it is shown, otherwise down to the
                // buttons. Example with the designer layout and 3-pixel margins: 509 - 3 - 3 - 65
                // = 438.
                if(lblUnaccountedChanges.Visible)
                    differenceTree.Height = lblUnaccountedChanges.Top - differenceTree.Margin.Bottom - lblUnaccountedChanges.Margin.Top - differenceTree.Top;
                else
                    differenceTree.Height = btnAccept.Top - differenceTree.Margin.Bottom - btnAccept.Margin.Top - differenceTree.Top;
            }
        }

        private void RepositionButtons()
        {
            // Also guards the OnResize calls that can come before the buttons exist.
            if(btnAccept != null)
            {
                if(_showAccept)
                {
                    // Total width of both buttons and the gap between them. Example with 75-pixel
                    // buttons, 3-pixel margins and a width of 470: x = 156, so Accept sits at 235
                    // - 78 = 157.
                    var x = btnAccept.Width + btnAccept.Margin.Right +
                            btnCancel.Width + btnCancel.Margin.Left;
                    // Centres the pair by placing Accept half the pair's width to the left of the
                    // client midpoint.
                    btnAccept.Left = ClientSize.Width / 2 - x / 2;
                    // The text is set on every call, because the single-button branch renames the
                    // button to OK.
                    btnAccept.Text = @"Accept";

                    btnCancel.Visible = true;
                    // Cancel follows Accept, separated by both adjoining margins.
                    btnCancel.Left = btnAccept.Right + btnAccept.Margin.Right + btnCancel.Margin.Left;
                } else
                {
                    var width = btnAccept.Width;
                    // Centres one button using integer division. Example: a client width of 470
                    // and a width of 75 give 235 - 37 = 198.
                    var x = ClientSize.Width / 2 - width / 2;
                    btnAccept.Left = x;
                    btnAccept.Text = "OK";

                    // After this, the AcceptanceSupport getter reads false, because it returns
                    // btnCancel.Visible.
                    btnCancel.Visible = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer components are disposed here, and the tooltip is handled in
            // OnDisposed.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            differenceTree = new TreeView();
            btnAccept = new StxButton();
            btnCancel = new StxButton();
            lblUnaccountedChanges = new StxLabel();
            lblComent = new StxLabel();
            txtComment = new StxTextBox();
            SuspendLayout();
            // 
            // cbClose
            // 
            cbClose.Location = new Point(443, 5);
            // 
            // differenceTree
            // 
            differenceTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            differenceTree.Location = new Point(7, 65);
            differenceTree.Name = "differenceTree";
            differenceTree.Size = new Size(458, 441);
            differenceTree.TabIndex = 2;
            // 
            // btnAccept
            // 
            btnAccept.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAccept.BackColor = Color.FromArgb(239, 239, 239);
            btnAccept.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Black;
            btnAccept.ForeColor = Color.Black;
            btnAccept.Location = new Point(154, 530);
            btnAccept.Name = "btnAccept";
            btnAccept.Pushed = false;
            btnAccept.Size = new Size(75, 23);
            btnAccept.TabIndex = 3;
            btnAccept.Text = @"Accept";
            btnAccept.ToggleButton = false;
            btnAccept.UseVisualStyleBackColor = true;
            btnAccept.Click += OnAcceptClick;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancel.BackColor = Color.FromArgb(239, 239, 239);
            btnCancel.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Black;
            btnCancel.ForeColor = Color.Black;
            btnCancel.Location = new Point(235, 530);
            btnCancel.Name = "btnCancel";
            btnCancel.Pushed = false;
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = @"Cancel";
            btnCancel.ToggleButton = false;
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += OnCancelClick;
            // 
            // lblUnaccountedChanges
            // 
            lblUnaccountedChanges.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblUnaccountedChanges.AutoSize = true;
            lblUnaccountedChanges.BackColor = Color.FromArgb(239, 239, 239);
            lblUnaccountedChanges.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Black;
            lblUnaccountedChanges.FontType = SolteTor.Ui.Drawing.StxFontTypes.Normal;
            lblUnaccountedChanges.ForeColor = Color.Black;
            lblUnaccountedChanges.Location = new Point(4, 509);
            lblUnaccountedChanges.Name = "lblUnaccountedChanges";
            lblUnaccountedChanges.Size = new Size(205, 15);
            lblUnaccountedChanges.TabIndex = 5;
            lblUnaccountedChanges.Text = "Number of changes not displayed: 0";
            lblUnaccountedChanges.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblComent
            // 
            lblComent.AutoSize = true;
            lblComent.BackColor = Color.FromArgb(239, 239, 239);
            lblComent.FontColour = SolteTor.Ui.Drawing.StxColourTypes.Black;
            lblComent.FontType = SolteTor.Ui.Drawing.StxFontTypes.Normal;
            lblComent.ForeColor = Color.Black;
            lblComent.Location = new Point(8, 41);
            lblComent.Name = "lblComent";
            lblComent.Size = new Size(117, 15);
            lblComent.TabIndex = 6;
            lblComent.Text = "Comment (optional)";
            lblComent.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtComment
            // 
            txtComment.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtComment.BackColor = Color.White;
            txtComment.Font = new Font("Arial", 9F);
            txtComment.ForeColor = Color.Black;
            txtComment.Location = new Point(131, 38);
            txtComment.MaxLength = 500;
            txtComment.Name = "txtComment";
            txtComment.Size = new Size(334, 21);
            txtComment.TabIndex = 7;
            // 
            // CommitChangesDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(470, 565);
            Controls.Add(txtComment);
            Controls.Add(lblComent);
            Controls.Add(lblUnaccountedChanges);
            Controls.Add(differenceTree);
            Controls.Add(btnAccept);
            Controls.Add(btnCancel);
            MinimumSize = new Size(350, 250);
            Name = "CommitChangesDialog";
            ShowCloseButton = true;
            ShowStatusBar = true;
            Text = @"DifferenceDialog";
            Title = "Preview changes";
            Controls.SetChildIndex(btnCancel, 0);
            Controls.SetChildIndex(btnAccept, 0);
            Controls.SetChildIndex(differenceTree, 0);
            Controls.SetChildIndex(lblUnaccountedChanges, 0);
            Controls.SetChildIndex(lblComent, 0);
            Controls.SetChildIndex(txtComment, 0);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
