<html><head><title>present/history</title></head><body><h1>present/history</h1><p><a href="/present/history.php?close=true">Close</a></p></body></html>
