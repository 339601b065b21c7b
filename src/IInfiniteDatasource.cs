/*
 * Exposes a mail data list, a settable invalid flag and a Destroy teardown method.
 */
using System.Collections.Generic;

public interface IInfiniteDatasource
{
    List<DataMail> DataSource { get; }
    bool IsInvalid { get; set; }
    void Destroy();
}
