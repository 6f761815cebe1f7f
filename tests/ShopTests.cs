/*
 * Tests the built shop program end to end by typing lines on its standard input and checking what
 * it prints. Run starts Program.dll, which sits next to the test assembly, through the dotnet
 * host. It writes each line with a newline, then closes the input and expects the program to exit
 * with code zero. Each test checks pieces of the output, or uses Count to check how often a screen
 * appeared.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Heading of the product list screen; counting it shows how many times the program came back
    /// to the list.
    /// </summary>
    private const string List = "진열된 상품의 목록입니다.";

    // Starts the built program, types the lines, ends the input and gives what it printed.
    private static string Run(params string[] lines)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Program.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using var program = Process.Start(start);
        program.StandardInput.Write(string.Join("\n", lines) + "\n");
        program.StandardInput.Close();
        // Reading starts before the wait, so the program cannot stall on a full output pipe while
        // the test waits for it to exit.
        var output = program.StandardOutput.ReadToEndAsync();
        Assert.True(program.WaitForExit(20000), "the program did not end with its input");
        Assert.Equal(0, program.ExitCode);
        return output.Result;
    }

    /// <summary>
    /// The text is escaped so it is matched literally and never read as a pattern.
    /// </summary>
    private static int Count(string output, string text) => Regex.Matches(output, Regex.Escape(text)).Count;

    [Fact]
    public void ListsTheProductsTwoToALineAndShowsItAgainOnAnyOtherWord()
    {
        string output = Run("아무거나", "");

        Assert.Contains("* Note : 10000           * Book : 15000\n* Pencil : 8000           * Eraser : 9000\n* new Nintendo 3DS : 240000           \n====", output);
        Assert.Contains("상품을 구입하실려면 '상품구입'을, 상품을 추가하시려면 '상품추가'를 입력하세요.", output);
        Assert.Equal(3, Count(output, List));
    }

    [Fact]
    public void BuysWithVatAndShippingUnlessTheSubtotalReaches30000()
    {
        string output = Run("상품구입", "Pencil", "2", "구매", "", "상품구입", "Book", "2", "구매");

        // Pencil 8000 × 2 = 16000, plus 10% VAT of 1600, gives 17600; that is under 30000, so 2500
        // shipping brings it to 20100.
        Assert.Contains("상품 가격 : 8000\n개수 : 2 (16000)\n부가가치세 : 10% (1600)", output);
        Assert.Contains("총 가격 : 17600\n배송비 (3만원 이상일 경우 배송비 무료) : 2500", output);
        Assert.Contains("배송비 합산 총 가격 : 20100", output);
        // Book 15000 × 2 = 30000 reaches the limit, so shipping is 0 and 30000 plus 3000 VAT gives
        // 33000.
        Assert.Contains("개수 : 2 (30000)", output);
        Assert.Contains("배송비 (3만원 이상일 경우 배송비 무료) : 0", output);
        Assert.Contains("배송비 합산 총 가격 : 33000", output);
        Assert.Equal(2, Count(output, "저희 제품을 구매해주셔서 감사합니다!"));
        Assert.Equal(2, Count(output, List));
    }

    [Fact]
    public void AsksTheNameAgainWhenNoProductHasIt()
    {
        // The lowercase "pencil" finds no product, so a name must also match in case.
        string output = Run("상품구입", "pencil");

        Assert.Contains("입력하신 이름의 상품이 없습니다!\n구매하실 상품의 이름을 입력해주세요.", output);
    }

    [Fact]
    public void BackAtTheNamePromptReturnsToTheList()
    {
        string output = Run("상품구입", "뒤로");

        Assert.Equal(2, Count(output, List));
        Assert.DoesNotContain("입력하신 이름의 상품이 없습니다!", output);
    }

    [Fact]
    public void ShowsTheSummaryAgainOnAnotherWordAndCancelReturnsToTheList()
    {
        string output = Run("상품구입", "Note", "1", "글쎄", "취소");

        Assert.Equal(2, Count(output, "상품명 : Note"));
        Assert.Equal(2, Count(output, List));
        Assert.DoesNotContain("감사합니다", output);
    }

    [Fact]
    public void AddsAProductThatCanThenBeBought()
    {
        string output = Run("상품추가", "Pen", "500", "확인", "", "상품구입", "Pen", "3");

        Assert.Contains("상품이 성공적으로 추가되었습니다!", output);
        // Pen becomes the sixth item, so it fills the second column of the third row.
        Assert.Contains("* new Nintendo 3DS : 240000           * Pen : 500\n", output);
        Assert.Contains("상품명 : Pen\n상품 가격 : 500\n개수 : 3 (1500)", output);
    }

    [Fact]
    public void CancelledProductIsNotAdded()
    {
        string output = Run("상품추가", "Pen", "500", "취소");

        Assert.Equal(2, Count(output, List));
        Assert.DoesNotContain("* Pen :", output);
    }
}
