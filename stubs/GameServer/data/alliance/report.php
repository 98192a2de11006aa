<html><head><title>alliance/report</title></head><body><h1>alliance/report</h1><p><a href="/alliance/report.php?close=true">Close</a></p></body></html>
