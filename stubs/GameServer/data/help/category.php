<html><head><title>help/category</title></head><body><h1>help/category</h1><p><a href="/help/category.php?close=true">Close</a></p></body></html>
