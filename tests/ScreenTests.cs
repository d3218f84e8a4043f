using System;
using Xunit;

namespace Ixlelin.Tests {
	public class ScreenTests : Site {
		[Fact]
		public void OpenScreen() {
			Companies("A100");
			string cPage = Page("");
			Assert.Contains("<h1>Company Master</h1>", cPage);
			Assert.Contains("Company Code *", cPage);
			Assert.Equal("A100", Field(cPage, "Txt_ZNCOMPTM_COMP_CODE"));
		}
	}
}
