/*
 * Tests the coordinate-system dialog's view model without its window. Selecting a grid row by code
 * fills the current system and its detail panel, an unknown code is ignored, and null clears the
 * selection. Starting the dialog lists the built-in geographic systems first, then custom ones.
 */
using System.Linq;
using System.Runtime.CompilerServices;

using Xunit;

using ZwSoft.ZwCAD.DatabaseServices;
using ZwGeoCmdsUI.Model;
using ZwGeoCmdsUI.ViewModel;

namespace ZwGeoCmdsUI.Tests
{
	public class VM_SetCoordinateTests
	{
		/// <summary>
		/// The constructor opens a WPF window, which can't open here, so the dialog is made
		/// without it.
		/// </summary>
		private static VM_SetCoordinate NewDialog()
		{
			// No constructor or field initializer runs, so every field starts at its default.
			// CSDetail must be set by hand because the tests read it after each selection.
			var vm = (VM_SetCoordinate)RuntimeHelpers.GetUninitializedObject(typeof(VM_SetCoordinate));
			vm.CSDetail = new VM_CSDetail();
			return vm;
		}

		[Fact]
		public void SelectingARowShowsItsDetails()
		{
			var vm = NewDialog();

			vm.CS_SelectionChange(new CSDataGridModel { Code = "ETRS_1989_UTM_Zone_32N" });
			Assert.False(vm.IsNoCSSelected);
			Assert.Equal("ETRS_1989_UTM_Zone_32N", vm.CurrentCSInfo.Id);
			Assert.Equal("D_ETRS_1989", vm.CSDetail.Datum);
			Assert.Equal("GRS_1980", vm.CSDetail.SpheroId);
			Assert.True(vm.CSDetail.IsProjection);
			Assert.Equal("Transverse_Mercator", vm.CSDetail.Projection);
			// The name is lowercased, so the match does not depend on how the parameter name is
			// cased.
			Assert.Contains(vm.CSDetail.ProjectionParas, p => p.Name.ToLower() == "central_meridian" && p.Value == 9);

			vm.CS_SelectionChange(new CSDataGridModel { Code = "GCS_WGS_1984" });
			Assert.Equal("GCS_WGS_1984", vm.CSDetail.Code);
			Assert.Equal("Degree", vm.CSDetail.Unit);
			Assert.False(vm.CSDetail.IsProjection);
		}

		[Fact]
		public void UnknownCodeKeepsTheSelectionAndNullClearsIt()
		{
			var vm = NewDialog();
			vm.CS_SelectionChange(new CSDataGridModel { Code = "GCS_WGS_1984" });

			// A code that resolves to no system leaves the earlier selection and its details
			// untouched.
			vm.CS_SelectionChange(new CSDataGridModel { Code = "No_Such_System" });
			Assert.Equal("GCS_WGS_1984", vm.CurrentCSInfo.Id);
			Assert.Equal("GCS_WGS_1984", vm.CSDetail.Code);
			Assert.False(vm.IsNoCSSelected);

			// Null, unlike an unknown code, clears the current system and flags that nothing is
			// selected.
			vm.CS_SelectionChange(null);
			Assert.Null(vm.CurrentCSInfo);
			Assert.True(vm.IsNoCSSelected);
		}

		[Fact]
		public void StartFillsTheProjectedEditorWithEveryGeographicSystem()
		{
			// The custom system is copied from WGS 1984 under a new Id and registered before
			// InitGeographicCS runs, so it must appear after the three built-in systems.
			var custom = GeoCoordinateSystem.Create("GCS_WGS_1984");
			custom.Id = "MY_GCS";
			custom.Name = "My geographic system";
			custom.AddToCustomCoordinate();
			var vm = NewDialog();

			GeoCommands.InitGeographicCS(vm);

			Assert.Equal(new[] { "GCS_WGS_1984", "GCS_ETRS_1989", "GCS_North_American_1983", "MY_GCS" },
				vm.m_listGeographicCS.Select(cs => cs.Id));
			// The last category's tree holds one node with one leaf, and that leaf is shown by its
			// Id rather than its Name.
			var leaf = vm.ConvertCategoryToTree(GeoCoordinateSystemCategory.createAll().Last()).Single().Children.Single();
			Assert.Equal("MY_GCS", leaf.DisplayName);
		}
	}
}
