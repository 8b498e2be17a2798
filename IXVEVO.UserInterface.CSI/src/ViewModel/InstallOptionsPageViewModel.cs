/*
 * Lets the user pick a recommended or a minimum install and writes that choice into the
 * InstallManager when the page is left. The view changes the two flags through
 * RecommendedIsSelected and MinimumIsSelected, which keep them opposite; the plain setters do not.
 * OnPageExit empties InstallFeaturesSelected and refills it with either every available feature or
 * only the critical ones, and sets IsMinimumInstall to match. Because the selection is emptied
 * first, reading MinFeatures during exit always filters InstallFeaturesAvailable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using IXVEVO.CommonTools.CSI;

namespace IXVEVO.UserInterface.CSI.ViewModel
{
	public class InstallOptionsPageViewModel : CSIPageViewModelBase
	{
		#region Controls

		/// <summary>
		/// Recommended starts selected, so leaving without a click installs the full feature list.
		/// </summary>
		private bool m_recommendedSelected = true;
		private bool m_minimumSelected = false;

		#endregion

		public InstallOptionsPageViewModel()
		{
			HasBackEnabled = true;
			// On this page the Back slot is the forward button. It is labeled Continue, with a WPF
			// access-key underscore, and Next is hidden below.
			BackButtonText = "_Continue";
			HasCancelEnabled = true;

			// Set a Phase
			InstallPhase = InstallPhaseType.PrepareToInstall;

			NextButtonFunction = ButtonFunctionType.Hidden; 
			BackButtonFunction = ButtonFunctionType.Continue;
			m_pageName = "InstallOptionsPage";
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "OnLoaded is called as part of initialization and is safe")]
		public void OnLoaded(RoutedEventArgs eventArgs)
		{
			// Any Control source is accepted. The notification asks the view to move focus to the
			// Back button, which reads Continue on this page.
			Control richTextBox = eventArgs.Source as Control;
			if (richTextBox != null)
			{
				RaisePropertyChanged("SetFocusToBackButton");
			}
			else
			{
				throw new ApplicationException("Source of RoutedEvent is not a RichTextBox");
			}
		}

        /// <summary>
        /// Public Property Getter/Setter for RecommendedSelected
        /// Bind the "RecommendedSelected" of the target control to this property
        /// </summary>
        public bool RecommendedSelected
        {
            get
            {
                return m_recommendedSelected;
            }
            set
            {
                m_recommendedSelected = value;
            }
        }

        /// <summary>
        /// Public Property Getter/Setter for MinimumSelected
        /// Bind the "MinimumSelected" of the target control to this property
        /// </summary>
        public bool MinimumSelected
        {
            get
            {
                return m_minimumSelected;
            }
            set
            {
                m_minimumSelected = value;
            }
        }

		/// <summary>
		/// Public Property Getter for Features
		/// Bind the "Features" of the target control to this property
		/// </summary>
        public List<CustomerVisibleFeature> Features
		{
			get
			{
				return InstallManager.InstallFeaturesAvailable;
			}
		}

		/// <summary>
		/// Public Property Getter for MinFeatures
		/// Bind the "MinFeatures" of the target control to this property
		/// </summary>
        public List<CustomerVisibleFeature> MinFeatures
		{
			get
			{
                // Returns the critical features, taken from the current selection if it has any
                // and from every available feature otherwise. For example, with nothing selected
                // and five available features of which two are critical, the result holds those
                // two. A new list is built on every read.
                List<CustomerVisibleFeature> minFeatures = new List<CustomerVisibleFeature>();
				if (InstallManager.InstallFeaturesSelected.Count == 0)
				{
					minFeatures.Clear();
					foreach (CustomerVisibleFeature cVisFeature in InstallManager.InstallFeaturesAvailable)
					{
						if (cVisFeature.IsCritical)
						{
							minFeatures.Add(cVisFeature);

						}
					}
				}
				else
				{
					minFeatures.Clear();
                    foreach (CustomerVisibleFeature cVisFeature in InstallManager.InstallFeaturesSelected)
					
					{
						if (cVisFeature.IsCritical)
						{
							minFeatures.Add(cVisFeature);

						}
					}
				}
                return minFeatures;
			}
		}

		internal override bool IsValid()
		{
			return true;
		}

		public override void OnPageExit()
		{
			// Cleared before refilling so features from an earlier visit do not stay. This also
			// empties the source that MinFeatures would otherwise use.
			InstallManager.InstallFeaturesSelected.Clear();
			if (RecommendedSelected)
			{
				InstallManager.InstallFeaturesSelected.InsertRange(0, Features);
				InstallManager.IsMinimumInstall = false;
			}
			else
			{
				InstallManager.InstallFeaturesSelected.InsertRange(0, MinFeatures);
				InstallManager.IsMinimumInstall = true;
			}

			base.OnPageExit();
		}

		public void RecommendedIsSelected()
		{
			// Both flags are set before the notification, so a bound view never reads a
			// half-updated pair.
			RecommendedSelected = true;
			MinimumSelected = false;
			RaisePropertyChanged("RecommendedSelected");
		}
		public void MinimumIsSelected()
		{
			RecommendedSelected = false;
			MinimumSelected = true;
			RaisePropertyChanged("MinimumSelected");
		}
	}
}
